namespace ZENTEFEN.WIN
{
    partial class MemoryBox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessaggio = new System.Windows.Forms.Label();
            this.btnSi = new System.Windows.Forms.Button();
            this.btnSiTutti = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnNoTutti = new System.Windows.Forms.Button();
            this.btnAnnulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessaggio
            // 
            this.lblMessaggio.Location = new System.Drawing.Point(12, 9);
            this.lblMessaggio.Name = "lblMessaggio";
            this.lblMessaggio.Size = new System.Drawing.Size(436, 50);
            this.lblMessaggio.TabIndex = 0;
            this.lblMessaggio.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSi
            // 
            this.btnSi.Location = new System.Drawing.Point(12, 70);
            this.btnSi.Name = "btnSi";
            this.btnSi.Size = new System.Drawing.Size(80, 27);
            this.btnSi.TabIndex = 1;
            this.btnSi.Tag = ZENTEFEN.WIN.MemoryBoxResult.Yes;
            this.btnSi.Text = "Si\'";
            this.btnSi.UseVisualStyleBackColor = true;
            this.btnSi.Click += new System.EventHandler(this.btnRisposta_Click);
            // 
            // btnSiTutti
            // 
            this.btnSiTutti.Location = new System.Drawing.Point(101, 70);
            this.btnSiTutti.Name = "btnSiTutti";
            this.btnSiTutti.Size = new System.Drawing.Size(80, 27);
            this.btnSiTutti.TabIndex = 2;
            this.btnSiTutti.Tag = ZENTEFEN.WIN.MemoryBoxResult.YesAll;
            this.btnSiTutti.Text = "Si\' a tutti";
            this.btnSiTutti.UseVisualStyleBackColor = true;
            this.btnSiTutti.Click += new System.EventHandler(this.btnRisposta_Click);
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(190, 70);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(80, 27);
            this.btnNo.TabIndex = 3;
            this.btnNo.Tag = ZENTEFEN.WIN.MemoryBoxResult.No;
            this.btnNo.Text = "No";
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new System.EventHandler(this.btnRisposta_Click);
            // 
            // btnNoTutti
            // 
            this.btnNoTutti.Location = new System.Drawing.Point(279, 70);
            this.btnNoTutti.Name = "btnNoTutti";
            this.btnNoTutti.Size = new System.Drawing.Size(80, 27);
            this.btnNoTutti.TabIndex = 4;
            this.btnNoTutti.Tag = ZENTEFEN.WIN.MemoryBoxResult.NoAll;
            this.btnNoTutti.Text = "No a tutti";
            this.btnNoTutti.UseVisualStyleBackColor = true;
            this.btnNoTutti.Click += new System.EventHandler(this.btnRisposta_Click);
            // 
            // btnAnnulla
            // 
            this.btnAnnulla.Location = new System.Drawing.Point(368, 70);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new System.Drawing.Size(80, 27);
            this.btnAnnulla.TabIndex = 5;
            this.btnAnnulla.Tag = ZENTEFEN.WIN.MemoryBoxResult.Cancel;
            this.btnAnnulla.Text = "Annulla";
            this.btnAnnulla.UseVisualStyleBackColor = true;
            this.btnAnnulla.Click += new System.EventHandler(this.btnRisposta_Click);
            // 
            // MemoryBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(460, 109);
            this.Controls.Add(this.btnAnnulla);
            this.Controls.Add(this.btnNoTutti);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnSiTutti);
            this.Controls.Add(this.btnSi);
            this.Controls.Add(this.lblMessaggio);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MemoryBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblMessaggio;
        private System.Windows.Forms.Button btnSi;
        private System.Windows.Forms.Button btnSiTutti;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnNoTutti;
        private System.Windows.Forms.Button btnAnnulla;
    }
}
