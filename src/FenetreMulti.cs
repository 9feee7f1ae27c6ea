/*
 * Main updater window. Its constructor registers it in the static Updater state, settles the
 * language and reads the config, labels its controls from the chosen language, then asks the
 * server for update data and creates the community window. The public getters and setters let
 * other code enable buttons, fill the version combo and write status messages. The update and
 * re-download buttons both go through Updater.UpdateMultiVersion; re-download first rewinds
 * Updater.version to the chosen entry. Closing this window ends the whole process.
 */
using System;
using System.Windows.Forms;
using MileZo.classes;

namespace MileZo
{
    public partial class FenetreMulti : Form
    {
        public FenetreMulti()
        {
            // Set before anything else, so Updater code run later in this constructor can reach
            // the window through the static field.
            Updater.laFenetreMulti = this;
            InitializeComponent();

            //au premier lancement, lire_lang demande la langue qui est ensuite relue dans lang.xml
            string langue = Updater.lire_lang();
            if (langue == "")
            {
                langue = Updater.lire_lang();
            }
            // Must come before the rechercheLang calls below, because every caption is looked up
            // in the language chosen here.
            Updater.choixLang(langue);
            Updater.lire_config();

            btnUpdate.Text = Updater.rechercheLang("MAJ");
            labReDL.Text = Updater.rechercheLang("ReDL");
            btnReDL.Text = Updater.rechercheLang("ComDL");
            lienCommunaute.Text = Updater.rechercheLang("EspaceComm");

            Updater.telechargerDonnees();
            Updater.laFenetreComm = new FenetreComm();
        }

        public Button getbtnUpdate()
        {
            return btnUpdate;
        }

        public Button getbtnReDL()
        {
            return btnReDL;
        }

        public LinkLabel getlienCommunaute()
        {
            return lienCommunaute;
        }

        public ComboBox getComboReDL()
        {
            return comboReDL;
        }

        public void setLabMessage(string texte)
        {
            labMessage.Text = texte;
        }

        public void setLabTaille(string texte)
        {
            labTaille.Text = texte;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            Updater.UpdateMultiVersion();
        }

        private void btnReDL_Click(object sender, EventArgs e)
        {
            //on retélécharge tous les paquetages qui suivent la version choisie
            if (comboReDL.SelectedIndex >= 0)
            {
                // This rewinds the installed version, so the package loop restarts at the next
                // number. For example, choosing 1 re-downloads package 2 and any later ones, but
                // not package 1.
                Updater.version = int.Parse(comboReDL.SelectedItem.ToString());
                Updater.UpdateMultiVersion();
            }
        }

        private void lienCommunaute_Click(object sender, EventArgs e)
        {
            // Bounds are applied both before and after Show, so the community window takes this
            // window's position and size.
            Updater.laFenetreComm.SetBounds(this.Left, this.Top, this.Width, this.Height);
            Updater.laFenetreComm.Show();
            Updater.laFenetreComm.SetBounds(this.Left, this.Top, this.Width, this.Height);
            this.Hide();
        }

        private void FenetreMulti_Shown(object sender, EventArgs e)
        {
            //lancé avec -boot, la mise à jour démarre seule quand le serveur en a une
            if (Updater.estAutoUpdate && btnUpdate.Enabled)
            {
                Updater.UpdateMultiVersion();
            }
        }

        private void FenetreMulti_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the whole process, including the hidden community window created in the
            // constructor, not just this form.
            System.Environment.Exit(0);
        }
    }
}
