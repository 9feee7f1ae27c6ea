using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using MileZo.classes;

namespace MileZo {
	/// <summary>
	/// Utils contient des m�thodes utiles diverses et varies.
	/// </summary>
	public class Utils {

		/// <summary>
		/// M�thode de la classe User32
		/// Permet d'envoyer un message de type Windows � une fenetre
		/// Utile pour demander le d�placement d'une fen�tre
		/// </summary>
		/// <param name="hwnd">le handle de la fenetre</param>
		/// <param name="wMsg">le message � envoyer</param>
		/// <param name="wParam">param�tres suppl�mentaires facultatifs</param>
		/// <param name="lParam">param�tres suppl�mentaires facultatifs</param>
		/// <returns>Retourne un entier correspondant au r�sultat de l'envoi du message</returns>
		[System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint="SendMessageA")]
		public static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, Boolean lParam);

		/// <summary>
		/// M�thode de la librairie User32 permettant de lib�rer le clic de la souris
		/// </summary>
		/// <returns>vrai par d�faut</returns>
		[System.Runtime.InteropServices.DllImport("User32.dll")]
		public static extern Boolean ReleaseCapture();

		/// <summary>
		/// Constante WM_SYSCOMMAND pour demander un messasge au syst�me windows
		/// </summary>
		public const int WM_SYSCOMMAND = 0x0112;


		/// <summary>
		/// M�thode qui renvoi une couleur en fonction d'une couleur de base et un entier
		/// L'entier indique le taux d'augmentation / diminution de chacun de bleu/vert/rouge
		/// Par exemple Utils.GetNewColor(Color.White, 100); donnera un gris tr�s clair
		/// </summary>
		/// <param name="colorBase">la couleur de base</param>
		/// <param name="addValue">le taux d'augmentation / diminution</param>
		/// <returns>renvoi une couleur image artificielle de colorBase + addValue pour chacun des trois composants</returns>
		public static Color GetNewColor(Color colorBase, int addValue) {
			// Each channel is shifted by addValue and clamped to 0..255. For example, White with
			// -100 gives (155,155,155), and any channel pushed past 255 stays at 255.
			int R = colorBase.R + addValue;
			R = (R<0?0:R); R = (R>255?255:R);

			int G = colorBase.G + addValue;
			G = (G<0?0:G); G = (G>255?255:G);

			int B = colorBase.B + addValue;
			B = (B<0?0:B); B = (B>255?255:B);

			// FromArgb with three components gives an opaque color, so any alpha in colorBase is
			// dropped.
			return Color.FromArgb(R, G, B);
		}
	}

	/// <summary>
	/// Classe fenetre qui affiche les m�taprogrammes
	/// </summary>
	public class FenetreComm : System.Windows.Forms.Form {

		/// <summary>
		/// Liste des informations sur les metaprogrammes
		/// </summary>
		public ListView listComm;
		private System.ComponentModel.IContainer components;

		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;

		private ImageList imageComm;
		private PictureBox imgScreen;
		private Label labDesc;
		private Label labListe;
		private Label labType;
		private Label labNom;
		private Label labAuteur;
		private Label labVersion;
		private Label labNote;
		private Button btnDL;
		/// <summary>
		/// Liste des packages de metaprogrammes
		/// </summary>
		public ArrayList lesPackages;
		private LinkLabel lienMAJ;
		private string urlImageComG="http://www.updater-site.example";
		private System.Threading.Thread t;

		/// <summary>
		/// M�thode g�n�r�e par VS.NET
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) {
			// Only the designer components are released here. The package list and the image
			// thread are not touched.
			if (disposing) {
				if(components != null) {
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}


		/// <summary>
		/// Constructeur de la Form FenetreComm
		/// Sert � initialiser les chaines de caract�res en diff�rentes langues
		/// </summary>
		public FenetreComm() {

			// The translated texts below overwrite the designer texts, so they must come after
			// InitializeComponent.
			InitializeComponent();

			// Each item in listComm must stay at the same index as its package here, because the
			// selection handlers read packages by list index.
			lesPackages = new ArrayList();

			btnDL.Text = Updater.rechercheLang("ComDL");
			labListe.Text = Updater.rechercheLang("FichDispo");
			columnHeader1.Text = Updater.rechercheLang("Nom");
			columnHeader2.Text = Updater.rechercheLang("Note");
			columnHeader3.Text = Updater.rechercheLang("Type");
			lienMAJ.Text = Updater.rechercheLang("EspaceMAJ");
			try{
				// The list has no items yet at this point, so any failure of this selection is
				// ignored.
				listComm.SelectedIndices.Add(0);
			}catch{}
		}


		/// <summary>
		/// M�thode g�n�r�e par VS.NET
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FenetreComm));
			this.listComm = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.imageComm = new System.Windows.Forms.ImageList(this.components);
			this.imgScreen = new System.Windows.Forms.PictureBox();
			this.labDesc = new System.Windows.Forms.Label();
			this.labListe = new System.Windows.Forms.Label();
			this.labType = new System.Windows.Forms.Label();
			this.labNom = new System.Windows.Forms.Label();
			this.labAuteur = new System.Windows.Forms.Label();
			this.labVersion = new System.Windows.Forms.Label();
			this.labNote = new System.Windows.Forms.Label();
			this.btnDL = new System.Windows.Forms.Button();
			this.lienMAJ = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.imgScreen)).BeginInit();
			this.SuspendLayout();
			//
			// listComm
			//
			this.listComm.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(25)), ((System.Byte)(34)), ((System.Byte)(42)));
			this.listComm.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
			this.listComm.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listComm.ForeColor = System.Drawing.Color.White;
			this.listComm.FullRowSelect = true;
			this.listComm.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listComm.Location = new System.Drawing.Point(14, 248);
			this.listComm.MultiSelect = false;
			this.listComm.Name = "listComm";
			this.listComm.OwnerDraw = true;
			this.listComm.Size = new System.Drawing.Size(450, 194);
			this.listComm.TabIndex = 0;
			this.listComm.UseCompatibleStateImageBehavior = false;
			this.listComm.View = System.Windows.Forms.View.Details;
			this.listComm.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listComm_DrawColumnHeader);
			this.listComm.SelectedIndexChanged += new System.EventHandler(this.listComm_SelectedIndexChanged);
			this.listComm.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listComm_DrawSubItem);
			//
			// columnHeader1
			//
			this.columnHeader1.Text = "Nom";
			this.columnHeader1.Width = 175;
			//
			// columnHeader2
			//
			this.columnHeader2.Text = "Note";
			this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader2.Width = 83;
			//
			// columnHeader3
			//
			this.columnHeader3.Text = "Type";
			this.columnHeader3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader3.Width = 81;
			//
			// columnHeader4
			//
			this.columnHeader4.Text = "";
			this.columnHeader4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeader4.Width = 104;
			//
			// imageComm
			//
			this.imageComm.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageComm.ImageStream")));
			this.imageComm.TransparentColor = System.Drawing.Color.Transparent;
			this.imageComm.Images.SetKeyName(0, "img1");
			this.imageComm.Images.SetKeyName(1, "img2");
			this.imageComm.Images.SetKeyName(2, "note3");
			this.imageComm.Images.SetKeyName(3, "note2");
			this.imageComm.Images.SetKeyName(4, "note1");
			//
			// imgScreen
			//
			this.imgScreen.BackColor = System.Drawing.Color.Transparent;
			this.imgScreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.imgScreen.Cursor = System.Windows.Forms.Cursors.Hand;
			this.imgScreen.Image = global::MileZo.Properties.Resources.img_bg_b1;
			this.imgScreen.Location = new System.Drawing.Point(14, 32);
			this.imgScreen.Name = "imgScreen";
			this.imgScreen.Size = new System.Drawing.Size(176, 125);
			this.imgScreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.imgScreen.TabIndex = 1;
			this.imgScreen.TabStop = false;
			this.imgScreen.Click += new System.EventHandler(this.imgScreen_Click);
			//
			// labDesc
			//
			this.labDesc.BackColor = System.Drawing.Color.Transparent;
			this.labDesc.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labDesc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.labDesc.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labDesc.ForeColor = System.Drawing.Color.White;
			this.labDesc.Location = new System.Drawing.Point(14, 159);
			this.labDesc.Name = "labDesc";
			this.labDesc.Size = new System.Drawing.Size(450, 68);
			this.labDesc.TabIndex = 4;
			//
			// labListe
			//
			this.labListe.BackColor = System.Drawing.Color.Transparent;
			this.labListe.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labListe.ForeColor = System.Drawing.Color.White;
			this.labListe.Location = new System.Drawing.Point(14, 227);
			this.labListe.Name = "labListe";
			this.labListe.Size = new System.Drawing.Size(449, 18);
			this.labListe.TabIndex = 5;
			this.labListe.Text = "Liste des contenus disponibles :";
			this.labListe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// labType
			//
			this.labType.BackColor = System.Drawing.Color.Transparent;
			this.labType.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labType.ForeColor = System.Drawing.Color.White;
			this.labType.Location = new System.Drawing.Point(200, 39);
			this.labType.Name = "labType";
			this.labType.Size = new System.Drawing.Size(269, 20);
			this.labType.TabIndex = 6;
			this.labType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// labNom
			//
			this.labNom.BackColor = System.Drawing.Color.Transparent;
			this.labNom.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labNom.ForeColor = System.Drawing.Color.White;
			this.labNom.Location = new System.Drawing.Point(200, 63);
			this.labNom.Name = "labNom";
			this.labNom.Size = new System.Drawing.Size(269, 20);
			this.labNom.TabIndex = 7;
			this.labNom.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// labAuteur
			//
			this.labAuteur.BackColor = System.Drawing.Color.Transparent;
			this.labAuteur.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labAuteur.ForeColor = System.Drawing.Color.White;
			this.labAuteur.Location = new System.Drawing.Point(200, 86);
			this.labAuteur.Name = "labAuteur";
			this.labAuteur.Size = new System.Drawing.Size(269, 20);
			this.labAuteur.TabIndex = 8;
			this.labAuteur.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// labVersion
			//
			this.labVersion.BackColor = System.Drawing.Color.Transparent;
			this.labVersion.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labVersion.ForeColor = System.Drawing.Color.White;
			this.labVersion.Location = new System.Drawing.Point(200, 110);
			this.labVersion.Name = "labVersion";
			this.labVersion.Size = new System.Drawing.Size(269, 20);
			this.labVersion.TabIndex = 9;
			this.labVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// labNote
			//
			this.labNote.BackColor = System.Drawing.Color.Transparent;
			this.labNote.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labNote.ForeColor = System.Drawing.Color.White;
			this.labNote.Location = new System.Drawing.Point(200, 133);
			this.labNote.Name = "labNote";
			this.labNote.Size = new System.Drawing.Size(269, 20);
			this.labNote.TabIndex = 10;
			this.labNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// btnDL
			//
			this.btnDL.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(25)), ((System.Byte)(34)), ((System.Byte)(42)));
			this.btnDL.Enabled = false;
			this.btnDL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDL.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDL.ForeColor = System.Drawing.Color.White;
			this.btnDL.Location = new System.Drawing.Point(341, 131);
			this.btnDL.Name = "btnDL";
			this.btnDL.Size = new System.Drawing.Size(122, 24);
			this.btnDL.TabIndex = 11;
			this.btnDL.Text = "Télécharger";
			this.btnDL.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnDL.UseVisualStyleBackColor = false;
			this.btnDL.Click += new System.EventHandler(this.btnDL_Click);
			//
			// lienMAJ
			//
			this.lienMAJ.ActiveLinkColor = System.Drawing.Color.White;
			this.lienMAJ.AutoSize = true;
			this.lienMAJ.BackColor = System.Drawing.Color.Transparent;
			this.lienMAJ.Font = new System.Drawing.Font("Verdana", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lienMAJ.LinkColor = System.Drawing.Color.White;
			this.lienMAJ.Location = new System.Drawing.Point(17, 445);
			this.lienMAJ.Name = "lienMAJ";
			this.lienMAJ.Size = new System.Drawing.Size(143, 16);
			this.lienMAJ.TabIndex = 12;
			this.lienMAJ.TabStop = true;
			this.lienMAJ.Text = "Espace Mise à jour";
			this.lienMAJ.Click += new System.EventHandler(this.lienMAJ_Click);
			//
			// FenetreComm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(477, 476);
			this.Controls.Add(this.lienMAJ);
			this.Controls.Add(this.btnDL);
			this.Controls.Add(this.labNote);
			this.Controls.Add(this.labVersion);
			this.Controls.Add(this.labAuteur);
			this.Controls.Add(this.labNom);
			this.Controls.Add(this.labType);
			this.Controls.Add(this.labListe);
			this.Controls.Add(this.labDesc);
			this.Controls.Add(this.imgScreen);
			this.Controls.Add(this.listComm);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "FenetreComm";
			this.Opacity = 0.94D;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PelraTro Updater";
			this.Shown += new System.EventHandler(this.FenetreComm_Shown);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FenetreComm_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.imgScreen)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// M�thode qui permet d'ajouter un meta � la liste et � la Form
		/// </summary>
		/// <param name="pc">Le package � ajouter</param>
		public void AddPackComm(PackComm pc){
			// The item and the package are added together so that list index i always matches
			// lesPackages[i].
			ListViewItem item=new ListViewItem(pc.nomMap, "sd");
			item.SubItems.Add(pc.Note.ToString());
			item.SubItems.Add(pc.type);
			item.SubItems.Add(pc.Nouveau.ToString());
			listComm.Items.Add(item);
			this.lesPackages.Add(pc);
		}

		/// <summary>
		/// OwnerDraw is on, so without these two handlers headers and cells would not be drawn.
		/// DrawDefault hands drawing back to the system.
		/// </summary>
		private void listComm_DrawColumnHeader(object sender, System.Windows.Forms.DrawListViewColumnHeaderEventArgs e){
			e.DrawDefault = true;
		}

		private void listComm_DrawSubItem(object sender, System.Windows.Forms.DrawListViewSubItemEventArgs e){
			e.DrawDefault = true;
		}

		/// <summary>
		/// M�thode qui permet de rafraichir l'affichage des metaprogrammes quand l'utilisateur selectionne un
		/// nouveau metaprogramme
		/// </summary>
		/// <param name="sender">l'envoyeur</param>
		/// <param name="e">les param�tres</param>
		private void listComm_SelectedIndexChanged(object sender, System.EventArgs e){
			try{
				// MultiSelect is off, so only the first selected index is used. Errors are only
				// written to the console.
				for(int i=0;i<listComm.SelectedIndices.Count;i++){
					int a = listComm.SelectedIndices[i];
					PackComm pc=(PackComm)lesPackages[a];
					if(pc!=null) this.afficher_descComm(pc.urlImageMini, pc.urlImage,pc.auteur, pc.type,pc.version, pc.description, pc.urlDownload, pc.note,pc.nomMap);
					break;
				}
			}catch(Exception ex){
				System.Console.WriteLine("erreur:"+ex.ToString());
			}
		}

		/// <summary>
		/// M�thode qui permet de rafraichir l'�cran avec la description du metaprogramme s�l�ctionn�
		/// </summary>
		/// <param name="urlImageMini">l'url de l'image miniature � t�l�charger</param>
		/// <param name="urlImage">l'url de l'image � t�l�charger</param>
		/// <param name="auteur">l'auteur</param>
		/// <param name="type">le type de contenu</param>
		/// <param name="version">la version du contenu</param>
		/// <param name="description">la description du contenu</param>
		/// <param name="urlDownload">l'url pour t�l�charger</param>
		/// <param name="note">la note sur 4</param>
		/// <param name="nomMap">le nom du paquetage</param>
		private void afficher_descComm(string urlImageMini,string urlImage,string auteur, string type, int version, string description, string urlDownload,int note,string nomMap){
			try{
				// The placeholder is shown first, and the thumbnail is then fetched on its own
				// thread so the window stays responsive. The field t keeps the latest thread, and
				// an earlier one still running is stopped so its thumbnail cannot replace this one.
				this.imgScreen.BackgroundImage = MileZo.Properties.Resources.img_bg_b1;
				if(this.t!=null && this.t.IsAlive) this.t.Abort();
				ThreadDownloadImage tdi=new ThreadDownloadImage(this.imgScreen, urlImageMini);
				this.t=new System.Threading.Thread(new System.Threading.ThreadStart(tdi.ExecuteThread));
				t.Start();
			}catch{}
			// The button starts disabled in the designer and is enabled once a package has been
			// shown.
			this.btnDL.Enabled=true;
			this.labAuteur.Text=Updater.rechercheLang("AutCom")+" "+auteur;
			this.labType.Text=Updater.rechercheLang("TypeCom")+" "+type;
			this.labVersion.Text=Updater.rechercheLang("versCom")+" "+version;
			this.labDesc.Text=description.Replace("�","é");
			this.labNom.Text=Updater.rechercheLang("NomCom")+" "+nomMap;
			this.labNote.Text=Updater.rechercheLang("NoteCom")+" "+note+"/4";
			// This URL is the one opened by imgScreen_Click.
			this.urlImageComG=urlImage;
		}

		/// <summary>
		/// M�thode qui ouvre l'url pour t�l�charger le metaprogramme
		/// </summary>
		/// <param name="sender">l'envoyeur</param>
		/// <param name="e">les param�tres</param>
		private void imgScreen_Click(object sender, System.EventArgs e) {
			try{
				Uri uri;
				// Only absolute http or https URLs are opened. Anything else, or a failure to
				// start the browser, is silently ignored.
				if(Uri.TryCreate(urlImageComG, UriKind.Absolute, out uri) && (uri.Scheme==Uri.UriSchemeHttp || uri.Scheme==Uri.UriSchemeHttps)){
					System.Diagnostics.Process.Start(uri.AbsoluteUri);
				}
			}catch{}
		}

		/// <summary>
		/// M�thode qui ouvre l'url pour t�l�charger le metaprogramme
		/// </summary>
		/// <param name="sender">l'envoyeur</param>
		/// <param name="e">les param�tres</param>
		private void btnDL_Click(object sender, System.EventArgs e) {
			try{
				// This throws when nothing is selected, and the empty catch turns the click into a
				// no-op.
				int a = listComm.SelectedIndices[0];
				PackComm pc=(PackComm)lesPackages[a];
				if(pc!=null){
					// The dialog is reset before the download thread starts reporting to it.
					// ShowDialog then blocks this window until the dialog closes.
					DialogPaquetage dp = new DialogPaquetage();
					dp.setLabKo("");
					dp.setLabTexte("");
					dp.setPourcentage(0);
					ThreadDownloadPackComm tdp = new ThreadDownloadPackComm(dp, pc.nomMap, pc.urlDownload, pc.id);
					System.Threading.Thread t = new System.Threading.Thread(new System.Threading.ThreadStart(tdp.ExecuteThread));
					t.Start();
					dp.ShowDialog();
				}
			}catch{}
		}

		private void lienMAJ_Click(object sender, System.EventArgs e) {
			// The bounds are applied again after Show, so the update window lands exactly over
			// this one even if showing moves it.
			Updater.laFenetreMulti.SetBounds(Updater.laFenetreComm.Left, Updater.laFenetreComm.Top, Updater.laFenetreComm.Width, Updater.laFenetreComm.Height);
			Updater.laFenetreMulti.Show();
			Updater.laFenetreMulti.SetBounds(Updater.laFenetreComm.Left, Updater.laFenetreComm.Top, Updater.laFenetreComm.Width, Updater.laFenetreComm.Height);
			Updater.laFenetreComm.Hide();
		}

		private void FenetreComm_FormClosed(object sender, FormClosedEventArgs e) {
			// Closing this window ends the whole process, including the other windows and any
			// download threads.
			System.Environment.Exit(0);
		}

		private void FenetreComm_Shown(object sender, EventArgs e) {
			// Au premier affichage, les packs de la communauté sont demandés au serveur.
			try{
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.LoadXml(Updater.envoiInfoServeur("getPackComm"));
				foreach(System.Xml.XmlNode n in doc.GetElementsByTagName("pack")){
					AddPackComm(new PackComm(int.Parse(n["id"].InnerText), n["urlImageMini"].InnerText, n["urlImage"].InnerText, n["auteur"].InnerText, n["type"].InnerText, int.Parse(n["version"].InnerText), n["description"].InnerText, n["urlDownload"].InnerText, int.Parse(n["note"].InnerText), n["nom"].InnerText, bool.Parse(n["nouveau"].InnerText)));
				}
			}catch(Exception ex){
				Updater.ecrire_log_erreur(ex.ToString());
			}
		}
	}
}
