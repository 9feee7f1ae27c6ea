namespace MileZo
{
    partial class DialogPaquetage
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne pas modifier
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.labTexte = new System.Windows.Forms.Label();
            this.labKo = new System.Windows.Forms.Label();
            this.barPourcentage = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // labTexte
            // 
            this.labTexte.BackColor = System.Drawing.Color.Transparent;
            this.labTexte.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTexte.ForeColor = System.Drawing.Color.White;
            this.labTexte.Location = new System.Drawing.Point(12, 12);
            this.labTexte.Name = "labTexte";
            this.labTexte.Size = new System.Drawing.Size(400, 24);
            this.labTexte.TabIndex = 0;
            this.labTexte.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labKo
            // 
            this.labKo.BackColor = System.Drawing.Color.Transparent;
            this.labKo.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labKo.ForeColor = System.Drawing.Color.White;
            this.labKo.Location = new System.Drawing.Point(12, 68);
            this.labKo.Name = "labKo";
            this.labKo.Size = new System.Drawing.Size(400, 20);
            this.labKo.TabIndex = 1;
            this.labKo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // barPourcentage
            // 
            this.barPourcentage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(34)))), ((int)(((byte)(42)))));
            this.barPourcentage.Location = new System.Drawing.Point(12, 40);
            this.barPourcentage.Name = "barPourcentage";
            this.barPourcentage.Size = new System.Drawing.Size(400, 24);
            this.barPourcentage.TabIndex = 2;
            // 
            // DialogPaquetage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::MileZo.Properties.Resources.img_bg_b;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(424, 100);
            this.ControlBox = false;
            this.Controls.Add(this.barPourcentage);
            this.Controls.Add(this.labKo);
            this.Controls.Add(this.labTexte);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogPaquetage";
            this.Opacity = 0.95;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PelraTro Updater";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labTexte;
        private System.Windows.Forms.Label labKo;
        private System.Windows.Forms.ProgressBar barPourcentage;

    }
}
