namespace MileZo
{
    partial class FenetreMulti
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
            this.labMessage = new System.Windows.Forms.Label();
            this.labTaille = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.labReDL = new System.Windows.Forms.Label();
            this.comboReDL = new System.Windows.Forms.ComboBox();
            this.btnReDL = new System.Windows.Forms.Button();
            this.lienCommunaute = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // labMessage
            // 
            this.labMessage.BackColor = System.Drawing.Color.Transparent;
            this.labMessage.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labMessage.ForeColor = System.Drawing.Color.White;
            this.labMessage.Location = new System.Drawing.Point(14, 150);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(450, 24);
            this.labMessage.TabIndex = 0;
            this.labMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labTaille
            // 
            this.labTaille.BackColor = System.Drawing.Color.Transparent;
            this.labTaille.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labTaille.ForeColor = System.Drawing.Color.White;
            this.labTaille.Location = new System.Drawing.Point(14, 178);
            this.labTaille.Name = "labTaille";
            this.labTaille.Size = new System.Drawing.Size(450, 20);
            this.labTaille.TabIndex = 1;
            this.labTaille.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(34)))), ((int)(((byte)(42)))));
            this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdate.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.ForeColor = System.Drawing.Color.White;
            this.btnUpdate.Location = new System.Drawing.Point(163, 212);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(150, 28);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // labReDL
            // 
            this.labReDL.BackColor = System.Drawing.Color.Transparent;
            this.labReDL.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labReDL.ForeColor = System.Drawing.Color.White;
            this.labReDL.Location = new System.Drawing.Point(14, 340);
            this.labReDL.Name = "labReDL";
            this.labReDL.Size = new System.Drawing.Size(260, 24);
            this.labReDL.TabIndex = 3;
            this.labReDL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboReDL
            // 
            this.comboReDL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(34)))), ((int)(((byte)(42)))));
            this.comboReDL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboReDL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.comboReDL.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboReDL.ForeColor = System.Drawing.Color.White;
            this.comboReDL.Location = new System.Drawing.Point(280, 340);
            this.comboReDL.Name = "comboReDL";
            this.comboReDL.Size = new System.Drawing.Size(60, 24);
            this.comboReDL.TabIndex = 4;
            // 
            // btnReDL
            // 
            this.btnReDL.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(34)))), ((int)(((byte)(42)))));
            this.btnReDL.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReDL.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReDL.ForeColor = System.Drawing.Color.White;
            this.btnReDL.Location = new System.Drawing.Point(346, 340);
            this.btnReDL.Name = "btnReDL";
            this.btnReDL.Size = new System.Drawing.Size(117, 24);
            this.btnReDL.TabIndex = 5;
            this.btnReDL.UseVisualStyleBackColor = false;
            this.btnReDL.Click += new System.EventHandler(this.btnReDL_Click);
            // 
            // lienCommunaute
            // 
            this.lienCommunaute.ActiveLinkColor = System.Drawing.Color.White;
            this.lienCommunaute.AutoSize = true;
            this.lienCommunaute.BackColor = System.Drawing.Color.Transparent;
            this.lienCommunaute.Font = new System.Drawing.Font("Verdana", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lienCommunaute.LinkColor = System.Drawing.Color.White;
            this.lienCommunaute.Location = new System.Drawing.Point(17, 445);
            this.lienCommunaute.Name = "lienCommunaute";
            this.lienCommunaute.Size = new System.Drawing.Size(143, 16);
            this.lienCommunaute.TabIndex = 6;
            this.lienCommunaute.TabStop = true;
            this.lienCommunaute.Click += new System.EventHandler(this.lienCommunaute_Click);
            // 
            // FenetreMulti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImage = global::MileZo.Properties.Resources.img_bg_b;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(477, 476);
            this.Controls.Add(this.lienCommunaute);
            this.Controls.Add(this.btnReDL);
            this.Controls.Add(this.comboReDL);
            this.Controls.Add(this.labReDL);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.labTaille);
            this.Controls.Add(this.labMessage);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FenetreMulti";
            this.Opacity = 0.94D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PelraTro Updater";
            this.Shown += new System.EventHandler(this.FenetreMulti_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FenetreMulti_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labMessage;
        private System.Windows.Forms.Label labTaille;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Label labReDL;
        private System.Windows.Forms.ComboBox comboReDL;
        private System.Windows.Forms.Button btnReDL;
        private System.Windows.Forms.LinkLabel lienCommunaute;

    }
}
