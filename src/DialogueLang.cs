/*
 * Asks for the interface language: OK maps the combo choice to "en" or "fr", saves it to lang.xml
 * through Updater.ecrire_config and disposes the form.
 */
using System;
using System.Windows.Forms;

namespace MileZo
{
    public partial class DialogueLang : Form
    {
        public DialogueLang()
        {
            InitializeComponent();
            // Preselects English, so OK always has a choice to save.
            comboLangue.SelectedIndex = 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            switch (comboLangue.SelectedIndex)
            {
                case 0:
                    classes.Updater.ecrire_config("en");
                    break;
                case 1:
                    classes.Updater.ecrire_config("fr");
                    break;
                // Any other index, including -1 when nothing is selected, falls back to "en".
                default:
                    classes.Updater.ecrire_config("en");
                    break;
            }
            
            this.Dispose();
        }

        private void DialogueLang_MouseDown(object sender, MouseEventArgs e)
        {
            Utils.ReleaseCapture();
            Utils.SendMessage(this.Handle, Utils.WM_SYSCOMMAND, 0xf012, false);
        }
    }
}
