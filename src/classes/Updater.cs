/*
 * Holds the updater's shared logic in static state. choixLang loads a language file into idict,
 * which rechercheLang scans for every message. lire_config reads the local versions from
 * config.xml, and envoiInfoServeur asks the server's comm.php for data by action name.
 * telechargerDonnees compares versions and fills the main window. UpdateMultiVersion runs the
 * download behind a modal dialog, and maj_updater swaps the updater executable through a batch
 * file. Most failures show a dialog, append to log_erreur.txt and end the process.
 */
using System;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System.Threading;
using System.Collections;
using System.Resources;

namespace MileZo.classes
{
    class Updater
    {
        /// <summary>
        /// UpdateMultiVersion and telechargerDonnees use this window, so it must be assigned before
        /// they run.
        /// </summary>
        public static FenetreMulti laFenetreMulti;
        public static FenetreComm laFenetreComm;
        /// <summary>
        /// Base address for every server query; envoiInfoServeur appends comm.php and the action.
        /// </summary>
        public static string urlRepUpdater = "http://www.modsite.example/updater/";
        public static string urlMirroir = "http://www.modsite.example/updater/downloads/";

        public static string lang = "en";
        public static string nomRepertoireMod = "pelratro";

        /// <summary>
        /// The local content version and updater version are loaded from config.xml by lire_config
        /// and written back by ecrire_config; until then they keep 0 and 1.
        /// </summary>
        public static int version = 0;
        public static int versionUpdater = 1;
        /// <summary>
        /// Size of the pending update in bytes, as sent by the server; it is shown in megabytes.
        /// </summary>
        public static int tailleUpdate = 0;
        public static bool estEntrainTelecharger = false;
        public static bool estAutoUpdate = false;
        /// <summary>
        /// Root folder where packs are extracted; the mod folder nomRepertoireMod sits below it.
        /// </summary>
        public static string ReperSourceMods = "c:/temp/";
        public static ResXResourceReader ressourceLang;
        /// <summary>
        /// Enumerator over the loaded language resources; rechercheLang resets and rescans it on
        /// every call.
        /// </summary>
        public static System.Collections.IDictionaryEnumerator idict;

        /// <summary>
        /// Downloads and installs the pending update, with the main window's update, re-download
        /// and community controls disabled so that a second download can't start.
        /// </summary>
        public static void UpdateMultiVersion()                 
        {
            // on est entrain de telecharger
            estEntrainTelecharger = true;
            try
            {
                //on grise les boutons pour ne pas qu'il relance un téléchargement
                laFenetreMulti.getbtnUpdate().Enabled = false;
                laFenetreMulti.getbtnReDL().Enabled = false;
                laFenetreMulti.getlienCommunaute().Enabled = false;
                
                //on cree la fenetre de téléchargement
                DialogPaquetage fen = new DialogPaquetage();
                    
                //on met dans un thread l'exécution du téléchargement
                ThreadDownloadPackage thr = new ThreadDownloadPackage(fen);
                // ShowDialog below blocks this thread until the dialog closes, so the download has
                // to run on another thread.
                Thread leThr = new Thread(new ThreadStart(thr.ExecuteThread));
                leThr.Start();

                //on affiche la fenetre
                fen.ShowDialog();


                // Runs after the dialog closes, and the controls are enabled again whatever the
                // download's outcome.
                laFenetreMulti.getbtnUpdate().Enabled = true;
                laFenetreMulti.getbtnReDL().Enabled = true;
                laFenetreMulti.getlienCommunaute().Enabled = true;
            }
            catch (Exception e)
            {
                Updater.affich_message(rechercheLang("ErrorMAJ"));
                ecrire_log_erreur(e.ToString());
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Replaces the updater executable. It downloads the new file to temp.exe in the working
        /// directory and records the server's updater version in config.xml, so the next start
        /// doesn't offer it again. It then writes updateL.bat, runs it hidden and exits so the
        /// batch can swap the files.
        /// </summary>
        public static void maj_updater()
        {
            try
            {
                //doit etre l'url de updater.exe
                string urlPackage = envoiInfoServeur("getUrlUpdater");
                //on fait la requete du téléchargement
                WebClient req = new WebClient();
                //on télécharge le nouvel updater dans temp.exe
                req.DownloadFile(urlPackage, "temp.exe");
                //on libère l'objet request
                req.Dispose();

                try
                {
                    versionUpdater = int.Parse(Updater.envoiInfoServeur("getVersionUpdater"));  
                }
                catch (Exception ex)
                {
                    Updater.affich_message(rechercheLang("ErrorServer"));
                    Updater.ecrire_log_erreur(ex.ToString());
                    Environment.Exit(0);
                }
                
                //on supprime le current updater et on lui met le nom de ZenneTec
                Updater.ecrire_config(version, versionUpdater);
                StreamWriter sw;

                try
                {
                    sw = new StreamWriter("updateL.bat");
                    // The batch pings the loopback address three times, which gives this process
                    // time to exit. It then deletes the old executable, renames temp.exe to take
                    // its name and starts it.
                    sw.Write("ping 127.0.0.1 -n 3 > NUL\r\ndel ZenneTec.exe\r\nren temp.exe ZenneTec.exe\r\nstart ZenneTec.exe\r\n");
                    sw.Close();
                }
                catch (Exception ex)
                {
                    Updater.affich_message("launcher Write" + ex.ToString());
                    Updater.ecrire_log_erreur(ex.ToString());
                }

                
                System.Diagnostics.Process monProcess = new Process();
                monProcess.StartInfo.FileName = "updateL.bat";
                monProcess.StartInfo.UseShellExecute = false;
                monProcess.StartInfo.CreateNoWindow = true;
                monProcess.Start();
                Environment.Exit(0);
            }
            catch (Exception ex)
            {
                // A failed download or batch start lands here: the error is shown and logged, and
                // the program keeps running the current updater.
                Updater.affich_message(rechercheLang("dlUpdaterImposs"));
                Updater.affich_message(ex.ToString());
                Updater.ecrire_log_erreur(ex.ToString());
            }
        }

        /// <summary>
        /// Checks the server in this order: maintenance mode, then a newer updater, then the
        /// content version. It sets the main window's message, size label and re-download list to
        /// match.
        /// </summary>
        public static void telechargerDonnees()
        {
            try
            {
                rech_maintenance();

                int versionDispo;
                //on cherche la version de updater disponible
                try
                {
                    versionDispo = int.Parse(Updater.envoiInfoServeur("getVersionUpdater"));
                    // maj_updater ends the process on success, so the steps below run only when no
                    // newer updater exists or its download failed; any error in this check is
                    // ignored.
                    if (versionDispo > versionUpdater)
                    {
                        Updater.affich_message(rechercheLang("NewUpdater"));
                        maj_updater();
                    }
                }
                catch (Exception ex)
                {
                }
                
                int versionFENVEBEX = 0;
                try
                {
                    // If the version can't be read it stays 0: the re-download list stays empty
                    // and the else branch reports no update.
                    versionFENVEBEX = int.Parse(Updater.envoiInfoServeur("getVersion"));
                    
                }
                catch (Exception ex)
                {
                    Updater.ecrire_log_erreur(ex.ToString());
                }

                // Lists every version below the server's; for example, a server version of 3 adds
                // "0", "1" and "2".
                for (int i = 0; i < versionFENVEBEX; i++)
                {
                    laFenetreMulti.getComboReDL().Items.Add(i.ToString());
                }

                if (versionFENVEBEX > version)
                {
                    laFenetreMulti.setLabMessage(rechercheLang("NewUpdateMulti"));
                    // The size asked for depends on the local version, which is sent as an extra
                    // query parameter after the action.
                    tailleUpdate = int.Parse(Updater.envoiInfoServeur("getTaille&version=" + Updater.version));
                    // Integer division runs before the concatenation, so 5,500,000 bytes gives
                    // 5,500,000/1024 = 5371, then 5371/1024 = 5, shown as 5 MB; anything under 1
                    // MB shows 0.
                    laFenetreMulti.setLabTaille(Updater.rechercheLang("SizeLab") + tailleUpdate / 1024 / 1024 + " " + Updater.rechercheLang("MB"));
                }
                else
                {
                    laFenetreMulti.setLabMessage(rechercheLang("noUpdateMessage"));
                    laFenetreMulti.getbtnUpdate().Enabled = false;
                }

                String url = Updater.envoiInfoServeur("getMirroirPrincipale");
                
                Console.WriteLine(url);
            }
            catch (Exception ex)
            {
                Updater.ecrire_log_erreur(ex.ToString());
                Updater.affich_message(ex.ToString());
                Environment.Exit(0);
            }
        }
        
        /// <summary>
        /// Appends to log_erreur.txt by reading the whole file and rewriting it with a line break
        /// and the new text at the end. A missing or unreadable file starts from empty, and a write
        /// failure is swallowed.
        /// </summary>
        public static void ecrire_log_erreur(String texte)
        {
            String chaineDepart = "";
            try
            {
                StreamReader sr = new StreamReader("log_erreur.txt");
                chaineDepart = sr.ReadToEnd();
                sr.Close();
            }
            catch
            {
                chaineDepart = "";
            }

            try
            {
                StreamWriter sw = new StreamWriter("log_erreur.txt");
                sw.Write(chaineDepart + "\r\n" + texte);
                sw.Close();
            }
            catch
            {
                chaineDepart = "";
            }
        }

        /// <summary>
        /// Looks up a message by key with a linear scan from the start of idict, taking the first
        /// exact, case-sensitive match; an unknown key gives an empty string. choixLang must have
        /// set idict first.
        /// </summary>
        public static string rechercheLang(string cle)
        {
            string valeur = "";
            
            idict.Reset();
            while (idict.MoveNext())
            {
                if (idict.Key.ToString().Equals(cle))
                {
                    valeur = idict.Value.ToString();
                    break;
                }
            }
            
            return valeur;
        }

        /// <summary>
        /// Loads version and versionUpdater from the first version and updater elements of
        /// config.xml.
        /// </summary>
        public static void lire_config()
        {
            try
            {
                StreamReader sr = new StreamReader("config.xml");
                String contenu = sr.ReadToEnd();
                sr.Close();
                XmlDocument MonDoc = new XmlDocument();
                MonDoc.LoadXml(contenu);
                // A missing file, bad XML, an absent element or non-numeric text falls to the
                // catch; if only the updater value fails, version has already been replaced.
                version = int.Parse(MonDoc.GetElementsByTagName("version").Item(0).InnerText);
                versionUpdater = int.Parse(MonDoc.GetElementsByTagName("updater").Item(0).InnerText);
            }
            catch
            {
                Updater.affich_message(rechercheLang("ConfigCorrompu"));
                // Rewrites config.xml with whatever values are in memory, the defaults 0 and 1 if
                // nothing was read.
                Updater.ecrire_config(version, versionUpdater);
            }
        }
        /// <summary>
        /// Opens &lt;langue&gt;.resx in the working directory as the message source, falls back to
        /// en.resx, and ends the process if neither can be opened.
        /// </summary>
        public static void choixLang(String langue)
        {
            try
            {
               ressourceLang = new ResXResourceReader(langue + ".resx");
               idict = ressourceLang.GetEnumerator();

            }
            catch
            {
                try
                {
                    ressourceLang = new ResXResourceReader("en.resx");
                    idict = ressourceLang.GetEnumerator();

                }
                catch
                {
                    Updater.affich_message("en.resx Not Found !!!");
                    Environment.Exit(0);
                }
                
            }
            
        }
        /// <summary>
        /// Saves both versions to config.xml; for example, 3 and 2 give
        /// &lt;config&gt;&lt;version&gt;3&lt;/version&gt;&lt;updater&gt;2&lt;/updater&gt;&lt;/config&gt;.
        /// It then writes the content version to updater.txt in the mod folder as a small info
        /// block.
        /// </summary>
        public static void ecrire_config(int version, int versionUpdate)
        {
            String chaine = "<config>";
            
            chaine = chaine + "<version>" + version + "</version>"; 
            chaine = chaine + "<updater>" + versionUpdate + "</updater></config>"; 
            
            String texte = "info\n";
            texte = texte + "{\n";
            texte = texte + "\"version\"       \t    \"" + version + "\"";
            texte = texte +"}";

            // config.xml is required, so failing to write it ends the process; a failure on
            // updater.txt below is only logged.
            try
            {
                StreamWriter sw = new StreamWriter("config.xml");
                sw.Write(chaine);
                sw.Close();
            }
            catch
            {
                Updater.affich_message(rechercheLang("ErrorFichConfig"));
                Environment.Exit(0);
            }

            try
            {
                StreamWriter sw = new StreamWriter(Updater.ReperSourceMods+"/"+Updater.nomRepertoireMod+"/updater.txt");
                sw.Write(texte);
                sw.Close();
            }
            catch (Exception ex)
            {
                Updater.ecrire_log_erreur(ex.ToString());
            }
        }

        /// <summary>
        /// Saves the language code to lang.xml in the form lire_lang reads back; for example, "fr"
        /// gives &lt;lang&gt;&lt;language&gt;fr&lt;/language&gt;&lt;/lang&gt;. A write error is
        /// only shown.
        /// </summary>
        public static void ecrire_config(String choix)
        {
            String chaine = "";
            
            chaine = chaine + "<lang><language>" + choix + "</language></lang>";

            try
            {
                StreamWriter sw = new StreamWriter("lang.xml");
                sw.Write(chaine);
                sw.Close();
            }
            catch (Exception ex)
            {
                Updater.affich_message("configuration Write error : " + ex.ToString());
            }
        }

        public static string lire_lang()
        {
            try
            {
                StreamReader sr = new StreamReader("lang.xml");
                String contenu = sr.ReadToEnd();
                sr.Close();
                XmlDocument MonDoc = new XmlDocument();
                MonDoc.LoadXml(contenu);
                lang = MonDoc.GetElementsByTagName("language").Item(0).InnerText;
                return lang;
            }
            catch
            {
                // Without a readable lang.xml the user picks a language, which DialogueLang saves.
                // This call still returns an empty string and lang keeps its value, so the caller
                // has to handle the empty result.
                DialogueLang dial = new DialogueLang();
                dial.ShowDialog();
                return "";
            }

        }

        public static void rech_maintenance()
        {
            String maintenance = envoiInfoServeur("getMaintenance");
            // Only the exact response "on" stops the program; any other text lets it continue.
            if (maintenance.Equals("on"))
            {
                Updater.affich_message(rechercheLang("MaintenanceMode"));
                Environment.Exit(0);
            }
        }

        public static void affich_message(string texte)
        {
            Dialogue diag = new Dialogue(texte);
            diag.ShowDialog();
        }

        /// <summary>
        /// Sends a GET to comm.php with the action string and returns the response body as text;
        /// the action may carry further query parameters, as in "getTaille&amp;version=3". The
        /// request is tried up to five times in a row, with no pause between attempts. After the
        /// fifth failure the error is shown and logged, and the process ends.
        /// </summary>
        public static string envoiInfoServeur(string chaine)
        {
            HttpWebResponse response = null;
            StreamReader sr = null;
            try
            {
                HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(urlRepUpdater + "comm.php?action=" + chaine);
                response = (HttpWebResponse)webrequest.GetResponse();
                sr = new StreamReader(response.GetResponseStream());
                String reponse = sr.ReadToEnd();
                sr.Close();
                return reponse;
            }
            catch
            {
                try
                {
                    HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(urlRepUpdater + "comm.php?action=" + chaine);
                    response = (HttpWebResponse)webrequest.GetResponse();
                    sr = new StreamReader(response.GetResponseStream());
                    String reponse = sr.ReadToEnd();
                    sr.Close();
                    return reponse;
                }
                catch
                {
                    try
                    {
                        HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(urlRepUpdater + "comm.php?action=" + chaine);
                        response = (HttpWebResponse)webrequest.GetResponse();
                        sr = new StreamReader(response.GetResponseStream());
                        String reponse = sr.ReadToEnd();
                        sr.Close();
                        return reponse;
                    }
                    catch
                    {
                        try
                        {
                            HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(urlRepUpdater + "comm.php?action=" + chaine);
                            response = (HttpWebResponse)webrequest.GetResponse();
                            sr = new StreamReader(response.GetResponseStream());
                            String reponse = sr.ReadToEnd();
                            sr.Close();
                            return reponse;
                        }
                        catch
                        {
                            try
                            {
                                HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(urlRepUpdater + "comm.php?action=" + chaine);
                                response = (HttpWebResponse)webrequest.GetResponse();
                                sr = new StreamReader(response.GetResponseStream());
                                String reponse = sr.ReadToEnd();
                                sr.Close();
                                return reponse;
                            }
                            catch (Exception e)
                            {
                                Updater.affich_message(rechercheLang("ErrorConnex2"));
                                Updater.ecrire_log_erreur(e.ToString());
                                Updater.affich_message(e.ToString());
                                Environment.Exit(0);
                                // Environment.Exit does not return, but the compiler still
                                // requires a value on this path.
                                return "";
                            }
                        }
                    }
                }
            }
        }
    }
}
