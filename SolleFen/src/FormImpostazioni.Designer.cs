namespace SolleFen
{
    partial class FormImpostazioni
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
            this.lblPosizioneDati = new System.Windows.Forms.Label();
            this.txtPosizioneDati = new System.Windows.Forms.TextBox();
            this.btnSfoglia = new System.Windows.Forms.Button();
            this.lblAcquisizione = new System.Windows.Forms.Label();
            this.cmbModalitaAcquisizione = new System.Windows.Forms.ComboBox();
            this.btnScanner = new System.Windows.Forms.Button();
            this.chkRGB = new System.Windows.Forms.CheckBox();
            this.chkImmSoloFronte = new System.Windows.Forms.CheckBox();
            this.chkVisErrori = new System.Windows.Forms.CheckBox();
            this.chkCheckBarcode = new System.Windows.Forms.CheckBox();
            this.cmbModalitaAnalisiBarcode = new System.Windows.Forms.ComboBox();
            this.chkCheckTesti = new System.Windows.Forms.CheckBox();
            this.chkVisualizzaDatabase = new System.Windows.Forms.CheckBox();
            this.chkConnettiZENTEFENFarm = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnulla = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // lblPosizioneDati
            // 
            this.lblPosizioneDati.AutoSize = true;
            this.lblPosizioneDati.Location = new System.Drawing.Point(12, 15);
            this.lblPosizioneDati.Name = "lblPosizioneDati";
            this.lblPosizioneDati.Size = new System.Drawing.Size(69, 13);
            this.lblPosizioneDati.TabIndex = 0;
            this.lblPosizioneDati.Text = "Cartella dati";
            // 
            // txtPosizioneDati
            // 
            this.txtPosizioneDati.Location = new System.Drawing.Point(130, 12);
            this.txtPosizioneDati.Name = "txtPosizioneDati";
            this.txtPosizioneDati.Size = new System.Drawing.Size(250, 20);
            this.txtPosizioneDati.TabIndex = 1;
            // 
            // btnSfoglia
            // 
            this.btnSfoglia.Location = new System.Drawing.Point(386, 10);
            this.btnSfoglia.Name = "btnSfoglia";
            this.btnSfoglia.Size = new System.Drawing.Size(30, 23);
            this.btnSfoglia.TabIndex = 2;
            this.btnSfoglia.Text = "...";
            this.btnSfoglia.UseVisualStyleBackColor = true;
            this.btnSfoglia.Click += new System.EventHandler(this.btnSfoglia_Click);
            // 
            // lblAcquisizione
            // 
            this.lblAcquisizione.AutoSize = true;
            this.lblAcquisizione.Location = new System.Drawing.Point(12, 45);
            this.lblAcquisizione.Name = "lblAcquisizione";
            this.lblAcquisizione.Size = new System.Drawing.Size(66, 13);
            this.lblAcquisizione.TabIndex = 3;
            this.lblAcquisizione.Text = "Acquisizione";
            // 
            // cmbModalitaAcquisizione
            // 
            this.cmbModalitaAcquisizione.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModalitaAcquisizione.Items.AddRange(new object[] {
            "TWAIN 0",
            "TWAIN 1",
            "TWAIN 2",
            "TWAIN 3",
            "VintaSoft, impostazioni fisse",
            "VintaSoft, finestra dello scanner"});
            this.cmbModalitaAcquisizione.Location = new System.Drawing.Point(130, 42);
            this.cmbModalitaAcquisizione.Name = "cmbModalitaAcquisizione";
            this.cmbModalitaAcquisizione.Size = new System.Drawing.Size(250, 21);
            this.cmbModalitaAcquisizione.TabIndex = 4;
            // 
            // btnScanner
            // 
            this.btnScanner.Location = new System.Drawing.Point(130, 69);
            this.btnScanner.Name = "btnScanner";
            this.btnScanner.Size = new System.Drawing.Size(120, 23);
            this.btnScanner.TabIndex = 5;
            this.btnScanner.Text = "Scegli scanner...";
            this.btnScanner.UseVisualStyleBackColor = true;
            this.btnScanner.Click += new System.EventHandler(this.btnScanner_Click);
            // 
            // chkRGB
            // 
            this.chkRGB.AutoSize = true;
            this.chkRGB.Location = new System.Drawing.Point(15, 100);
            this.chkRGB.Name = "chkRGB";
            this.chkRGB.Size = new System.Drawing.Size(128, 17);
            this.chkRGB.TabIndex = 6;
            this.chkRGB.Text = "Scansione a colori";
            this.chkRGB.UseVisualStyleBackColor = true;
            // 
            // chkImmSoloFronte
            // 
            this.chkImmSoloFronte.AutoSize = true;
            this.chkImmSoloFronte.Location = new System.Drawing.Point(15, 125);
            this.chkImmSoloFronte.Name = "chkImmSoloFronte";
            this.chkImmSoloFronte.Size = new System.Drawing.Size(86, 17);
            this.chkImmSoloFronte.TabIndex = 7;
            this.chkImmSoloFronte.Text = "Solo fronte";
            this.chkImmSoloFronte.UseVisualStyleBackColor = true;
            // 
            // chkVisErrori
            // 
            this.chkVisErrori.AutoSize = true;
            this.chkVisErrori.Location = new System.Drawing.Point(15, 150);
            this.chkVisErrori.Name = "chkVisErrori";
            this.chkVisErrori.Size = new System.Drawing.Size(206, 17);
            this.chkVisErrori.TabIndex = 8;
            this.chkVisErrori.Text = "Mostra gli errori dello scanner";
            this.chkVisErrori.UseVisualStyleBackColor = true;
            // 
            // chkCheckBarcode
            // 
            this.chkCheckBarcode.AutoSize = true;
            this.chkCheckBarcode.Location = new System.Drawing.Point(15, 175);
            this.chkCheckBarcode.Name = "chkCheckBarcode";
            this.chkCheckBarcode.Size = new System.Drawing.Size(152, 17);
            this.chkCheckBarcode.TabIndex = 9;
            this.chkCheckBarcode.Text = "Leggi i codici a barre";
            this.chkCheckBarcode.UseVisualStyleBackColor = true;
            // 
            // cmbModalitaAnalisiBarcode
            // 
            this.cmbModalitaAnalisiBarcode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModalitaAnalisiBarcode.Items.AddRange(new object[] {
            "VScanPageCode39",
            "VintasoftScanBarCode"});
            this.cmbModalitaAnalisiBarcode.Location = new System.Drawing.Point(200, 173);
            this.cmbModalitaAnalisiBarcode.Name = "cmbModalitaAnalisiBarcode";
            this.cmbModalitaAnalisiBarcode.Size = new System.Drawing.Size(180, 21);
            this.cmbModalitaAnalisiBarcode.TabIndex = 10;
            // 
            // chkCheckTesti
            // 
            this.chkCheckTesti.AutoSize = true;
            this.chkCheckTesti.Location = new System.Drawing.Point(15, 200);
            this.chkCheckTesti.Name = "chkCheckTesti";
            this.chkCheckTesti.Size = new System.Drawing.Size(134, 17);
            this.chkCheckTesti.TabIndex = 11;
            this.chkCheckTesti.Text = "Leggi i testi (OCR)";
            this.chkCheckTesti.UseVisualStyleBackColor = true;
            // 
            // chkVisualizzaDatabase
            // 
            this.chkVisualizzaDatabase.AutoSize = true;
            this.chkVisualizzaDatabase.Location = new System.Drawing.Point(15, 225);
            this.chkVisualizzaDatabase.Name = "chkVisualizzaDatabase";
            this.chkVisualizzaDatabase.Size = new System.Drawing.Size(188, 17);
            this.chkVisualizzaDatabase.TabIndex = 12;
            this.chkVisualizzaDatabase.Text = "Mostra i dati sull\'immagine";
            this.chkVisualizzaDatabase.UseVisualStyleBackColor = true;
            // 
            // chkConnettiZENTEFENFarm
            // 
            this.chkConnettiZENTEFENFarm.AutoSize = true;
            this.chkConnettiZENTEFENFarm.Location = new System.Drawing.Point(15, 250);
            this.chkConnettiZENTEFENFarm.Name = "chkConnettiZENTEFENFarm";
            this.chkConnettiZENTEFENFarm.Size = new System.Drawing.Size(158, 17);
            this.chkConnettiZENTEFENFarm.TabIndex = 13;
            this.chkConnettiZENTEFENFarm.Text = "Collega a ZENTEFEN Farm";
            this.chkConnettiZENTEFENFarm.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(260, 285);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 27);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnulla
            // 
            this.btnAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnulla.Location = new System.Drawing.Point(341, 285);
            this.btnAnnulla.Name = "btnAnnulla";
            this.btnAnnulla.Size = new System.Drawing.Size(75, 27);
            this.btnAnnulla.TabIndex = 15;
            this.btnAnnulla.Text = "Annulla";
            this.btnAnnulla.UseVisualStyleBackColor = true;
            // 
            // FormImpostazioni
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnAnnulla;
            this.ClientSize = new System.Drawing.Size(428, 325);
            this.Controls.Add(this.btnAnnulla);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkConnettiZENTEFENFarm);
            this.Controls.Add(this.chkVisualizzaDatabase);
            this.Controls.Add(this.chkCheckTesti);
            this.Controls.Add(this.cmbModalitaAnalisiBarcode);
            this.Controls.Add(this.chkCheckBarcode);
            this.Controls.Add(this.chkVisErrori);
            this.Controls.Add(this.chkImmSoloFronte);
            this.Controls.Add(this.chkRGB);
            this.Controls.Add(this.btnScanner);
            this.Controls.Add(this.cmbModalitaAcquisizione);
            this.Controls.Add(this.lblAcquisizione);
            this.Controls.Add(this.btnSfoglia);
            this.Controls.Add(this.txtPosizioneDati);
            this.Controls.Add(this.lblPosizioneDati);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormImpostazioni";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Impostazioni";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPosizioneDati;
        private System.Windows.Forms.TextBox txtPosizioneDati;
        private System.Windows.Forms.Button btnSfoglia;
        private System.Windows.Forms.Label lblAcquisizione;
        private System.Windows.Forms.ComboBox cmbModalitaAcquisizione;
        private System.Windows.Forms.Button btnScanner;
        private System.Windows.Forms.CheckBox chkRGB;
        private System.Windows.Forms.CheckBox chkImmSoloFronte;
        private System.Windows.Forms.CheckBox chkVisErrori;
        private System.Windows.Forms.CheckBox chkCheckBarcode;
        private System.Windows.Forms.ComboBox cmbModalitaAnalisiBarcode;
        private System.Windows.Forms.CheckBox chkCheckTesti;
        private System.Windows.Forms.CheckBox chkVisualizzaDatabase;
        private System.Windows.Forms.CheckBox chkConnettiZENTEFENFarm;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnulla;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
