namespace ZENTEFEN.WIN
{
    partial class FormGetPeriodo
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
            this.lblMese = new System.Windows.Forms.Label();
            this.cmbMese = new System.Windows.Forms.ComboBox();
            this.numAnno = new System.Windows.Forms.NumericUpDown();
            this.lblEtichetta = new System.Windows.Forms.Label();
            this.cmbCombo = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnulla = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numAnno)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMese
            // 
            this.lblMese.AutoSize = true;
            this.lblMese.Location = new System.Drawing.Point(12, 15);
            this.lblMese.Name = "lblMese";
            this.lblMese.Size = new System.Drawing.Size(33, 13);
            this.lblMese.TabIndex = 0;
            this.lblMese.Text = "Mese";
            // 
            // cmbMese
            // 
            this.cmbMese.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMese.Location = new System.Drawing.Point(80, 12);
            this.cmbMese.Name = "cmbMese";
            this.cmbMese.Size = new System.Drawing.Size(120, 21);
            this.cmbMese.TabIndex = 1;
            this.cmbMese.SelectedIndexChanged += new System.EventHandler(this.mese_Changed);
            // 
            // numAnno
            // 
            this.numAnno.Location = new System.Drawing.Point(206, 12);
            this.numAnno.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numAnno.Minimum = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.numAnno.Name = "numAnno";
            this.numAnno.Size = new System.Drawing.Size(66, 20);
            this.numAnno.TabIndex = 2;
            this.numAnno.Value = new decimal(new int[] {
            1900,
            0,
            0,
            0});
            this.numAnno.ValueChanged += new System.EventHandler(this.mese_Changed);
            // 
            // lblEtichetta
            // 
            this.lblEtichetta.AutoSize = true;
            this.lblEtichetta.Location = new System.Drawing.Point(12, 45);
            this.lblEtichetta.Name = "lblEtichetta";
            this.lblEtichetta.Size = new System.Drawing.Size(35, 13);
            this.lblEtichetta.TabIndex = 3;
            // 
            // cmbCombo
            // 
            this.cmbCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCombo.Location = new System.Drawing.Point(80, 42);
            this.cmbCombo.Name = "cmbCombo";
            this.cmbCombo.Size = new System.Drawing.Size(192, 21);
            this.cmbCombo.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 78);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 27);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnulla
            // 
            this.btnAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnulla.Location = new System.Drawing.Point(197, 78);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new System.Drawing.Size(75, 27);
            this.btnAnnulla.TabIndex = 6;
            this.btnAnnulla.Text = "Annulla";
            this.btnAnnulla.UseVisualStyleBackColor = true;
            // 
            // FormGetPeriodo
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnulla;
            this.ClientSize = new System.Drawing.Size(284, 117);
            this.Controls.Add(this.btnAnnulla);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cmbCombo);
            this.Controls.Add(this.lblEtichetta);
            this.Controls.Add(this.numAnno);
            this.Controls.Add(this.cmbMese);
            this.Controls.Add(this.lblMese);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGetPeriodo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Impostazione Periodo";
            ((System.ComponentModel.ISupportInitialize)(this.numAnno)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblMese;
        private System.Windows.Forms.ComboBox cmbMese;
        private System.Windows.Forms.NumericUpDown numAnno;
        private System.Windows.Forms.Label lblEtichetta;
        private System.Windows.Forms.ComboBox cmbCombo;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnulla;
    }
}
