using System;
using System.Windows.Forms;

namespace MileZo
{
    public partial class DialogPaquetage : Form
    {
        public DialogPaquetage()
        {
            InitializeComponent();
        }

        public void setLabTexte(string texte)
        {
            executer(delegate { labTexte.Text = texte; });
        }

        public void setLabKo(string texte)
        {
            executer(delegate { labKo.Text = texte; });
        }

        public void setPourcentage(double pourcentage)
        {
            executer(delegate { barPourcentage.Value = (int)pourcentage; });
        }

        public new void Update()
        {
            executer(base.Update);
        }

        public new void Hide()
        {
            //sous Mono, Hide ne termine pas ShowDialog et laisse la fenetre principale désactivée
            executer(delegate { this.DialogResult = DialogResult.OK; });
        }

        private void executer(MethodInvoker action)
        {
            //les threads de téléchargement pilotent la fenetre : sous Mono, elle n'est dessinée que sur son propre thread
            if (this.InvokeRequired)
            {
                this.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
