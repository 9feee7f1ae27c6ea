/*
 * Holds the data of one community pack. Its properties expose the name, type and author, and turn
 * the numeric rating and the new flag into display text.
 */
using System;
using MileZo.classes;

namespace MileZo.classes
{
    public class PackComm
    {
        #region attributs
        public string urlImageMini;
        public string urlImage;
        public string description;
        public string urlDownload;
        public string auteur;
        public string nomMap;
        public string type;
        public int id;
        public int note;
        public int version;
        public bool nouveau;

        #endregion
        
        /// <summary>
        /// Both constructors set the same fields but take them in different orders, so the argument
        /// order decides which one runs and where each value goes.
        /// </summary>
        public PackComm(string urlImageMini, string urlImage, string description, string urlDownload, string nomMap,string type,string auteur, int id, int version, int note, bool nouveau)
        {
            this.urlImageMini = urlImageMini;
            this.urlImage = urlImage;
            this.description = description;
            this.auteur = auteur;
            this.urlDownload = urlDownload;
            this.nomMap = nomMap;
            this.type = type;
            this.id = id;
            this.note = note;
            this.version = version;
            this.nouveau = nouveau;
        }

        public PackComm(int id, string urlImageMini, string urlImage, string auteur, string type, int version, string description, string urlDownload, int note, string nomMap, bool nouveau)
        {
            this.id = id;
            this.urlImageMini = urlImageMini;
            this.urlImage = urlImage;
            this.auteur = auteur;
            this.type = type;
            this.version = version;
            this.description = description;
            this.urlDownload = urlDownload;
            this.note = note;
            this.nomMap = nomMap;
            this.nouveau = nouveau;
        }

        /// <summary>
        /// Nom reads and writes nomMap, so setting it changes the map name itself.
        /// </summary>
        public string Nom
        {
            get { return nomMap; }
            set { nomMap = value; }
        }

        public string Note
        {
            get
            {
                // Ratings 1 to 4 become that many dots; 0, negatives, and 5 or more give an empty
                // string.
                switch(note)
                {
                    case 1: return "●";
                    case 2: return "●●";
                    case 3: return "●●●";
                    case 4: return "●●●●";
                    default: return "";
                }
            }
        }

        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        public string Nouveau
        {
            get
            {
                // The label comes from the loaded language resources, so Updater.choixLang must
                // have run before this is read; an unknown key gives an empty string.
                if (nouveau == true)
                {
                    return Updater.rechercheLang("Nouveau");
                }
                return "";
            }
            
        }
        public string Auteur
        {
            get { return auteur; }
            set { auteur = value; }
        }




    }
}
