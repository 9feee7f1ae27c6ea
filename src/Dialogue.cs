/*
 * Shows the text given to the constructor in its label and closes when the OK button is clicked.
 */
using System;
using System.Windows.Forms;

namespace MileZo
{
    public partial class Dialogue : Form
    {
        public Dialogue(string texte)
        {
            InitializeComponent();
            labTexte.Text = texte;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
