namespace SolleFen
{
    partial class FormVRic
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVRic));
            this.pnlRicetta = new System.Windows.Forms.Panel();
            this.pnlOp = new System.Windows.Forms.Panel();
            this.chkVisualizzaDatabase = new System.Windows.Forms.CheckBox();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnRetro = new System.Windows.Forms.Button();
            this.btnFronte = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.lblNumRic = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblConto = new System.Windows.Forms.Label();
            this.lblPeriodo = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.pnlOp.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRicetta
            // 
            this.pnlRicetta.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlRicetta.Location = new System.Drawing.Point(112, 3);
            this.pnlRicetta.Name = "pnlRicetta";
            this.pnlRicetta.Size = new System.Drawing.Size(674, 515);
            this.pnlRicetta.TabIndex = 0;
            this.pnlRicetta.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlRicetta_Paint);
            // 
            // pnlOp
            // 
            this.pnlOp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlOp.Controls.Add(this.btnPrint);
            this.pnlOp.Controls.Add(this.chkVisualizzaDatabase);
            this.pnlOp.Controls.Add(this.btnPrev);
            this.pnlOp.Controls.Add(this.btnNext);
            this.pnlOp.Controls.Add(this.btnRetro);
            this.pnlOp.Controls.Add(this.btnFronte);
            this.pnlOp.Controls.Add(this.btnExit);
            this.pnlOp.Location = new System.Drawing.Point(2, 3);
            this.pnlOp.Name = "pnlOp";
            this.pnlOp.Size = new System.Drawing.Size(104, 556);
            this.pnlOp.TabIndex = 21;
            // 
            // chkVisualizzaDatabase
            // 
            this.chkVisualizzaDatabase.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkVisualizzaDatabase.Image = SolleFen.Properties.Resources.inform2;
            this.chkVisualizzaDatabase.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkVisualizzaDatabase.Location = new System.Drawing.Point(9, 250);
            this.chkVisualizzaDatabase.Name = "chkVisualizzaDatabase";
            this.chkVisualizzaDatabase.Size = new System.Drawing.Size(90, 37);
            this.chkVisualizzaDatabase.TabIndex = 12;
            this.chkVisualizzaDatabase.Text = "Visualizza Dati";
            this.chkVisualizzaDatabase.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkVisualizzaDatabase.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.chkVisualizzaDatabase.UseVisualStyleBackColor = true;
            this.chkVisualizzaDatabase.CheckedChanged += new System.EventHandler(this.chkVisualizzaDatabase_CheckedChanged);
            // 
            // btnPrev
            // 
            this.btnPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnPrev.Image")));
            this.btnPrev.Location = new System.Drawing.Point(9, 160);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(90, 37);
            this.btnPrev.TabIndex = 11;
            this.btnPrev.Text = "Precedente";
            this.btnPrev.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnNext
            // 
            this.btnNext.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Image")));
            this.btnNext.Location = new System.Drawing.Point(9, 117);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(90, 37);
            this.btnNext.TabIndex = 10;
            this.btnNext.Text = "Successiva";
            this.btnNext.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnRetro
            // 
            this.btnRetro.Image = ((System.Drawing.Image)(resources.GetObject("btnRetro.Image")));
            this.btnRetro.Location = new System.Drawing.Point(9, 63);
            this.btnRetro.Name = "btnRetro";
            this.btnRetro.Size = new System.Drawing.Size(90, 37);
            this.btnRetro.TabIndex = 9;
            this.btnRetro.Text = "Retro";
            this.btnRetro.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRetro.UseVisualStyleBackColor = true;
            this.btnRetro.Click += new System.EventHandler(this.btnRetro_Click);
            // 
            // btnFronte
            // 
            this.btnFronte.Image = ((System.Drawing.Image)(resources.GetObject("btnFronte.Image")));
            this.btnFronte.Location = new System.Drawing.Point(9, 20);
            this.btnFronte.Name = "btnFronte";
            this.btnFronte.Size = new System.Drawing.Size(90, 37);
            this.btnFronte.TabIndex = 8;
            this.btnFronte.Text = "Fronte";
            this.btnFronte.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFronte.UseVisualStyleBackColor = true;
            this.btnFronte.Click += new System.EventHandler(this.btnFronte_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
            this.btnExit.Location = new System.Drawing.Point(9, 505);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(90, 37);
            this.btnExit.TabIndex = 7;
            this.btnExit.Text = "Chiu&di";
            this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // lblNumRic
            // 
            this.lblNumRic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNumRic.AutoSize = true;
            this.lblNumRic.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumRic.Location = new System.Drawing.Point(612, 19);
            this.lblNumRic.Name = "lblNumRic";
            this.lblNumRic.Size = new System.Drawing.Size(45, 20);
            this.lblNumRic.TabIndex = 7;
            this.lblNumRic.Text = "4444";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(551, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(64, 20);
            this.label4.TabIndex = 6;
            this.label4.Text = "Ricetta:";
            // 
            // lblConto
            // 
            this.lblConto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConto.Location = new System.Drawing.Point(210, 19);
            this.lblConto.Name = "lblConto";
            this.lblConto.Size = new System.Drawing.Size(276, 20);
            this.lblConto.TabIndex = 5;
            this.lblConto.Text = "Conto: 0 Principale";
            this.lblConto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPeriodo
            // 
            this.lblPeriodo.AutoSize = true;
            this.lblPeriodo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPeriodo.Location = new System.Drawing.Point(23, 19);
            this.lblPeriodo.Name = "lblPeriodo";
            this.lblPeriodo.Size = new System.Drawing.Size(117, 20);
            this.lblPeriodo.TabIndex = 4;
            this.lblPeriodo.Text = "Dicembre 2007";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblNumRic);
            this.groupBox1.Controls.Add(this.lblPeriodo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.lblConto);
            this.groupBox1.Location = new System.Drawing.Point(112, 508);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(674, 51);
            this.groupBox1.TabIndex = 23;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Ricetta corrente";
            // 
            // btnPrint
            // 
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.Location = new System.Drawing.Point(9, 307);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(90, 37);
            this.btnPrint.TabIndex = 13;
            this.btnPrint.Text = "Stampa";
            this.btnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // FormVRic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pnlOp);
            this.Controls.Add(this.pnlRicetta);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormVRic";
            this.Text = "FormVRic";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FormVRic_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormVRic_KeyDown);
            this.pnlOp.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlRicetta;
        protected System.Windows.Forms.Panel pnlOp;
        protected System.Windows.Forms.Button btnFronte;
        protected System.Windows.Forms.Button btnExit;
        protected System.Windows.Forms.Button btnRetro;
        protected System.Windows.Forms.Button btnPrev;
        protected System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label lblNumRic;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblConto;
        private System.Windows.Forms.Label lblPeriodo;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkVisualizzaDatabase;
        protected System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
    }
}
