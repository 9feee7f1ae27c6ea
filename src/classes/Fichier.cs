namespace MileZo.classes {
	/// <summary>
	/// La classe Fichier permet de repr�senter un fichier avec ses trois variables:
	/// le r�pertoire
	/// le nom
	/// la version
	/// </summary>
	internal class Fichier {
		private string repertoire;
		private string nom;
		private int version;


		/// <summary>
		/// Constructeur de la classe Fichier
		/// </summary>
		/// <param name="rep">le r�pertoire du fichier</param>
		/// <param name="nom">le nom du fichier</param>
		/// <param name="version">la version</param>
		public Fichier(string rep, string nom, int version) {
			// No checks are made, and a null string prints as empty in toXML and ToString.
			this.repertoire=rep;
			this.nom=nom;
			this.version=version;
		}
		/// <summary>
		/// Gets accesseurs en lecture
		/// </summary>
		/// <returns>renvoi une chaine de caract�re correspond au r�pertoire du fichier � l'utilisateur de cette m�thode</returns>
		public string getRepertoire() {
			return this.repertoire;
		}
		/// <summary>
		/// Gets accesseurs en lecture
		/// </summary>
		/// <returns>renvoi une chaine de caract�re correspond au nom du fichier</returns>
		public string getNom() {
			return this.nom;
		}
		/// <summary>
		/// Gets accesseurs en lecture
		/// </summary>
		/// <returns>renvoi un entier correspond � la version du fichier � l'utilisateur de cette m�thode</returns>
		public int getVersion() {
			return this.version;
		}

		/// <summary>
		/// M�thode utile pour avoir la repr�sentation d'un fichier sous format xml
		/// Utile principalement pour les fichiers de r�f�rences de deux versions.
		/// </summary>
		/// <returns>une chaine de caract�re qui renvoi la repr�sentation de l'objet sous format xml</returns>
		public string toXML() {
			// For example, Fichier("data", "a.pak", 3) gives
			// <fichier><repertoire>data</repertoire><nom>a.pak</nom><versFich>3</versFich></fichier>.
			// The values are inserted as they are.
			string s= "<fichier><repertoire>" + repertoire + "</repertoire>";
			s+="<nom>" + nom + "</nom>";
			s+="<versFich>" + version + "</versFich></fichier>";
			return s;
		}
		/// <summary>
		/// M�thode utile pour avoir la repr�sentation d'un fichier sous format texte.
		/// </summary>
		/// <returns>une chaine de caract�re qui renvoi la repr�sentation de l'objet sous format texte</returns>
		public override string ToString() {
			// This uses the same tags as toXML but without the enclosing fichier element.
			string s= "<repertoire>" + repertoire + "</repertoire>";
			s+="<nom>" + nom + "</nom>";
			s+="<versFich>" + version + "</versFich>";
			return s;
		}
	}
}
