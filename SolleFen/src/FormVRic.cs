/*
 * Shows stored prescriptions one at a time. Each step reads a front and back image plus text
 * fields from the SQLite ricetta table, using a row id taken from idVisualizzati, and can overlay
 * those fields on the front page. currentId is the position in idVisualizzati, paginaCorrente
 * picks the page, and btm holds the decoded images. cambiaRicetta replaces btm and is the only
 * code that loads data. Painting and printing only read btm. Buttons and arrow or page keys move
 * between prescriptions and pages, and printing outputs the page currently shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;
using System.Drawing.Drawing2D;
using ZENTEFEN;
using ZENTEFEN.WIN;

namespace SolleFen
{
    public partial class FormVRic : Form
    {

        /// <summary>
        /// Supplies the database connection for both commands, plus the month, year and account
        /// shown in the footer labels.
        /// </summary>
        private RicetteConto rc;

        /// <summary>
        /// Indexed by paginaCorrente: slot 0 is the front and slot 1 is the back. cambiaRicetta
        /// disposes and replaces these bitmaps; paint and print read them.
        /// </summary>
        private Bitmap[] btm = new Bitmap[2];
        /// <summary>
        /// Loaded only when utCfg.RGB is false. It is then drawn under btm so the red form template
        /// shows through the white areas of the scan.
        /// </summary>
        private Bitmap[] ricettaRossa = new Bitmap[2];

        /// <summary>
        /// Prescription number shown in lblNumRic, taken from the nric column when a row loads.
        /// </summary>
        private int ricettaCorrente;
        /// <summary>
        /// 0 for the front page and 1 for the back; it starts at 0.
        /// </summary>
        private int paginaCorrente;
        private DbCommand dbCmd;
        private DbCommand dbCmdProd;
        /// <summary>
        /// Index into idVisualizzati, not a row id. cambiaRicetta undoes any step that would leave
        /// the range 0..Count-1.
        /// </summary>
        private int currentId;
        private analisiRicetta.textData tdata = new analisiRicetta.textData();
        /// <summary>
        /// codProd has six slots indexed by the product row's posizione. Paint lays them out as two
        /// rows of three.
        /// </summary>
        private analisiRicetta.barcodeData bdata = new analisiRicetta.barcodeData();
        /// <summary>
        /// Row ids in navigation order; currentId walks through this list.
        /// </summary>
        private List<long> idVisualizzati;
        private ZENTEFENTarCfg utCfg;
        private win_zentefen cn;

        /// <summary>
        /// numRicetta is a position in idVisualizzati. currentId is zeroed below, so
        /// cambiaRicetta(numRicetta) lands on that index: for example, 3 loads idVisualizzati[3].
        /// </summary>
        public FormVRic(RicetteConto rc, int numRicetta, List<long> idVisualizzati, ZENTEFENTarCfg utCfg, win_zentefen cn)
        {
            this.utCfg = utCfg;
            this.idVisualizzati = idVisualizzati;
            dbCmd = rc.dbCnn.CreateCommand();
            dbCmd.Parameters.Add(new SQLiteParameter("immagine"));
            dbCmd.Parameters.Add(new SQLiteParameter("immagineRetro"));
            dbCmdProd = rc.dbCnn.CreateCommand();

            this.cn = cn;

            currentId = numRicetta;

            this.rc = rc;
            // Must run before the check box and labels below are set. Setting Checked can raise
            // CheckedChanged, which saves the configuration and repaints.
            InitializeComponent();

            // impostazione opzioni
            chkVisualizzaDatabase.Checked = utCfg.visualizzaDatabase;
            ricettaCorrente = numRicetta;
            currentId = 0;
            this.cambiaRicetta(numRicetta);
 
	        // rc.mese is 1-based and MonthNames is 0-based, so a mese of 12 reads index 11, the
	        // last month in the current culture.
	        lblPeriodo.Text=CultureInfo.CurrentCulture.DateTimeFormat.MonthNames[rc.mese-1]+" "+rc.anno.ToString();
	        lblConto.Text="Conto: "+rc.conto+" "+rc.descrConto;

            // The template bitmaps must sit next to the executable; in RGB mode they are never
            // loaded or drawn.
            if (!utCfg.RGB)
            {
                ricettaRossa[0] = new Bitmap(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ricettaRossa.bmp"));
                ricettaRossa[1] = new Bitmap(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "ricettaRossaRetro.bmp"));
            }

        }

        /// <summary>
        /// Moves currentId by incremento and loads that row. It returns false, putting currentId
        /// back, when the new index falls outside the list. On success it decodes both images,
        /// fills tdata and bdata, updates the footer label and the Next/Prev state, then repaints.
        /// </summary>
        private bool cambiaRicetta(int incremento)
        {
            int c;
            // Empties all six product slots, so positions with no product row draw nothing.
            for (c = 0; c < 6; c++)
            {
                bdata.codProd[c] = "";
            }

            currentId += incremento;

            // Example: at index 0 with incremento -1 the index becomes -1, is restored to 0, and
            // the method returns false.
            if (currentId < 0 || currentId >= idVisualizzati.Count)
            {
                currentId -= incremento;
                return false;
            }

            // The two queries differ only in their first two image columns, so dr[2] through
            // dr[18] mean the same thing in both modes.
            if (utCfg.RGB)
            {
                dbCmd.CommandText = @"SELECT fronte_colore, retro_colore, nric, cod_fiscale, npezz, id, cod_esenzione, data_comp, prov_assto, firma_farmacia, data, medico, nota1, nota2, compilazione, MAT1, MAT2, descrizione, nome_assto FROM ricetta WHERE id='" + idVisualizzati[currentId] + "'";

            }
            else
            {
                dbCmd.CommandText = @"SELECT immagine, immagineRetro, nric, cod_fiscale, npezz, id, cod_esenzione, data_comp, prov_assto, firma_farmacia, data, medico, nota1, nota2, compilazione, MAT1, MAT2, descrizione, nome_assto FROM ricetta WHERE id='" + idVisualizzati[currentId] + "'";

            }
            using (DbDataReader dr = dbCmd.ExecuteReader(CommandBehavior.SingleResult))
            {
                MemoryStream ms;
                if (dr.Read())
                {
                    // The previous prescription's bitmaps are released before they are replaced.
                    if (btm[0] != null) btm[0].Dispose();
                    if (btm[1] != null) btm[1].Dispose();
                    // A null image column becomes a 1x1 placeholder, so btm always holds a
                    // drawable bitmap once a row loads.
                    if (dr[0].GetType() != typeof(DBNull))
                    {
                        ms = new MemoryStream((byte[])dr[0]);
                        btm[0] = (Bitmap)Image.FromStream(ms);
                    }
                    else
                    {
                        btm[0] = new Bitmap(1, 1, PixelFormat.Format1bppIndexed);
                    }
                    // Turning white transparent lets the red template, drawn first in paint, show
                    // through.
                    btm[0].MakeTransparent(Color.White);

                    if (dr[1].GetType() != typeof(DBNull))
                    {
                        ms = new MemoryStream((byte[])dr[1]);
                        btm[1] = (Bitmap)Image.FromStream(ms);
                    }
                    else
                    {
                        btm[1] = new Bitmap(1, 1, PixelFormat.Format1bppIndexed);
                    }
                    btm[1].MakeTransparent(Color.White);
                    // nric is read as Int64 and narrowed to Int32 for the label.
                    ricettaCorrente = (Int32)((Int64)dr[2]);

                    tdata.codiceFiscale = (String)dr[3];
                    tdata.numeroConfezioni = ((Decimal)dr[4]).ToString();
                    // Product rows are keyed by this row's id column. The query text is built here
                    // and run further down, while dr is still open.
                    dbCmdProd.CommandText = "SELECT codice_prod, posizione FROM prodotto WHERE ricetta='"+dr[5]+"'";
                   tdata.codiceEsenzione = (String)dr[6];
                    tdata.dataMedico = (String)dr[7];
                    tdata.provincia = (String)dr[8];
                    tdata.firma_farmacia = (String)dr[9];
                    tdata.nric = ((Int64)dr[2]).ToString();
                    tdata.data_evasione = (String)dr[10];
                    tdata.medico = (String)dr[11];
                    tdata.nota1 = (String)dr[12];
                    tdata.nota2 = (String)dr[13];
                    tdata.compilazione = (String)dr[14];
                    tdata.mat1 = (String)dr[15];
                    tdata.mat2 = (String)dr[16];
                    if (dr[17].GetType() != typeof(DBNull))
                    {
                        tdata.descrizione = (String)dr[17];
                    }
                    if (dr[18].GetType() != typeof(DBNull))
                    {
                        tdata.nome = (String)dr[18];
                    }
                    // posizione (prod[1]) selects the slot and must be between 0 and 5. With cn
                    // set, a slot is filled with cn.arc.descr only when cn.Cerca returns true, and
                    // stays empty otherwise. Without cn, the raw product code is stored.
                    using (DbDataReader prod = dbCmdProd.ExecuteReader(CommandBehavior.SingleResult))
                    {
                        while (prod.Read())
                        {
                            if (cn != null)
                            {
                                if (cn.Cerca((string)prod[0], 0))
                                {
                                    bdata.codProd[(Int64)prod[1]] = cn.arc.descr;
                                }
                            }
                            else
                            {
                                bdata.codProd[(Int64)prod[1]] = (string)prod[0];
                            }
                        }
                    }
                }
                else
                {
                    if (incremento > 0)
                    {
                        this.btnPrev.Enabled = false;
                    }
                    // When no row matches the id, the earlier bitmaps are kept; placeholders are
                    // created only if nothing has been loaded yet.
                    if (btm[0] == null)
                    {
                        btm[0] = new Bitmap(1, 1, PixelFormat.Format1bppIndexed);
                        btm[0].MakeTransparent(Color.White);
                    }
                    if (btm[1] == null)
                    {
                        btm[1] = new Bitmap(1, 1, PixelFormat.Format1bppIndexed);
                        btm[1].MakeTransparent(Color.White);
                    }
                    tdata.codiceFiscale = "";
                    tdata.numeroConfezioni = "";
                }
                lblNumRic.Text = ricettaCorrente.ToString();
                // Only disables buttons at the ends of the list; the click handlers re-enable the
                // opposite button after a successful step.
                if (currentId == idVisualizzati.Count - 1)
                {
                    this.btnNext.Enabled = false;
                }
                if (currentId == 0)
                {
                    this.btnPrev.Enabled = false;
                }
                // Refresh repaints right away, so the new images show before the click handler
                // returns.
                pnlRicetta.Refresh();

                return true;
            }
        }

        /// <summary>
        /// Draws layers in order: the red template (non-RGB only), then the scan with white made
        /// transparent, both stretched to the panel. The database fields are overlaid only on the
        /// front page and only when the option is on.
        /// </summary>
        private void pnlRicetta_Paint(object sender, PaintEventArgs e)
        {
            WaitCursor.Wait();
            Graphics g = e.Graphics;
            StringFormat sf = new StringFormat();
            g.CompositingQuality = CompositingQuality.HighQuality;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (!utCfg.RGB)
            {
                g.DrawImage(ricettaRossa[paginaCorrente], new Rectangle(new Point(0, 0), pnlRicetta.Size));
            }
            g.DrawImage(btm[paginaCorrente], new Rectangle(new Point(0, 0), pnlRicetta.Size));
            if (utCfg.visualizzaDatabase && paginaCorrente == 0)
            {
                // All positions and sizes are fractions of the panel's width and height, so the
                // overlay follows the panel as it resizes.
                stampaStringa(g, 0.5204f, 0.15555f, 0.461538f, 0.06666f, tdata.codiceFiscale, Color.DarkGreen, 0.03f);

                stampaStringa(g, 0.0765f, 0.56666f, 0.1025f, 0.066666f, tdata.numeroConfezioni, Color.DarkGreen, 0.03f);
                // Slot index is m + c*3. For example, slot 4 gives c=1, m=1, so x = 0.225641 +
                // 0.025641 = 0.251282 and y = 0.14444 + 0.64444 = 0.78888.
                for (int c = 0; c < 2; c++)
                {
                    for (int m = 0; m < 3; m++)
                    {
                        if (bdata.codProd[m + c * 3] != "")
                        {
                            stampaStringa(g, m * 0.225641f + 0.025641f, c * 0.14444f + 0.64444f, 0.225641f, 0.14444f, bdata.codProd[m + c * 3], Color.DarkGreen, 0.023f);
                        }
                    }
                }
                stampaStringa(g, 0.076923f, 0.26666f, 0.179487f, 0.046666f, tdata.codiceEsenzione, Color.DarkGreen, 0.03f);
                stampaStringa(g, 0.51282f, 0.566666f, 0.179487f, 0.05333f, tdata.dataMedico, Color.DarkGreen, 0.03f);
                stampaStringa(g, 0.543589f, 0.26666f, 0.051282f, 0.05333f, tdata.provincia, Color.DarkGreen, 0.03f);
                // A value of "1" shows a green OK; anything else shows ALT in fuchsia. The medico
                // field below uses the same rule.
                stampaStringa(g, 0.7692f, 0.6666f, 0.15384f, 0.06666f, tdata.firma_farmacia == "1" ? "OK" : "ALT", tdata.firma_farmacia == "1" ? Color.DarkGreen : Color.Fuchsia, 0.05f);
                stampaStringa(g, 0.79487f, 0.7933f, 0.2f, 0.05333f, tdata.nric, Color.DarkGreen, 0.04f);
                stampaStringa(g, 0.743589f, 0.73333f, 0.17948f, 0.05333f, tdata.data_evasione, Color.DarkGreen, 0.03f);
                stampaStringa(g, 0.7692f, 0.5f, 0.15384f, 0.06666f, tdata.medico == "1" ? "OK" : "ALT", tdata.medico == "1" ? Color.DarkGreen : Color.Fuchsia, 0.05f);
                stampaStringa(g, 0.6923f, 0.3333f, 0.10256f, 0.05333f, tdata.nota1, Color.DarkGreen, 0.03f);
                stampaStringa(g, 0.6923f, 0.4f, 0.10256f, 0.05333f, tdata.nota2, Color.DarkGreen, 0.03f);
                // Prints an X only when compilazione is "1"; otherwise it prints an empty string
                // over the white box.
                stampaStringa(g, 0.92358f, 0.03333f, 0.05128f, 0.06666f, tdata.compilazione == "1" ? "X" : "", Color.DarkGreen, 0.05f);
                stampaStringa(g, 0.4615f, 0.03333f, 0.15384f, 0.06666f, tdata.mat1, Color.DarkGreen, 0.03f);
                stampaStringa(g, 0.656410f, 0.03333f, 0.25641f, 0.06666f, tdata.mat2, Color.DarkGreen, 0.03f);
                stampaStringa(g, 0.051282052f, 0.36666667f, 0.61538464f, 0.2f, tdata.descrizione, Color.DarkGreen, 0.03f);
            }
        }

        /// <summary>
        /// Turns fractional coordinates into panel pixels and draws text over a semi-transparent
        /// white box. The font size is dim_font times panel height, in points. Example: a 674x515
        /// panel with 0.03 gives 15.45; the codice fiscale box starts at x = 0.5204*674 ≈ 350.7 and
        /// is 0.461538*674 ≈ 311.1 wide.
        /// </summary>
        private void stampaStringa(Graphics f, float val_width, float val_height, float end_width, float end_height, String text, Color color, float dim_font)
        {
            using (Font fa = new Font("Arial", dim_font * pnlRicetta.Size.Height, FontStyle.Bold))
            using (SolidBrush sfondo = new SolidBrush(Color.FromArgb(100, Color.White)), pennello = new SolidBrush(color))
            {
                f.FillRectangle(sfondo, new RectangleF(new PointF(val_width * pnlRicetta.Size.Width, val_height * pnlRicetta.Size.Height), new SizeF(end_width * pnlRicetta.Size.Width, end_height * pnlRicetta.Size.Height)));
                f.DrawString(text, fa, pennello, new RectangleF(new PointF(val_width * pnlRicetta.Size.Width, val_height * pnlRicetta.Size.Height), new SizeF(end_width * pnlRicetta.Size.Width, end_height * pnlRicetta.Size.Height)));
            }

        }

        /// <summary>
        /// Switches to the front page and repaints; the overlay appears only on this page.
        /// </summary>
        private void btnFronte_Click(object sender, EventArgs e)
        {
            WaitCursor.Wait();
            paginaCorrente = 0;
            pnlRicetta.Refresh();
        }

        private void btnRetro_Click(object sender, EventArgs e)
        {
            WaitCursor.Wait();
            paginaCorrente = 1;
            pnlRicetta.Refresh();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            WaitCursor.Wait();
            this.Close();
        }

        /// <summary>
        /// A successful forward step always leaves an earlier entry, so Prev is re-enabled here.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            WaitCursor.Wait();
            if (!cambiaRicetta(1))
            {
                this.btnNext.Enabled = false;
            }
            else
            {
                this.btnPrev.Enabled = true ;
            }
        }

        /// <summary>
        /// Mirrors btnNext_Click: a successful backward step re-enables Next.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            WaitCursor.Wait();
            if (!cambiaRicetta(-1))
            {
                this.btnPrev.Enabled = false;
            }
            else
            {
                this.btnNext.Enabled = true;
            }
        }

        private void FormVRic_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// KeyPreview lets the form see keys before child controls. Keys.Next (Page Down) and Left
        /// go back, while Keys.Prior (Page Up) and Right go forward. Each step happens only if its
        /// button is enabled. The handlers ignore their null arguments.
        /// </summary>
        private void FormVRic_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Next || e.KeyCode == Keys.Left)
            {
                if (btnPrev.Enabled)
                {
                    btnPrev_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.Prior || e.KeyCode == Keys.Right)
            {
                if (btnNext.Enabled)
                {
                    btnNext_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.Up)
            {
                btnFronte_Click(null, null);
            }
            else if (e.KeyCode == Keys.Down)
            {
                btnRetro_Click(null, null);
            }
        }



        /// <summary>
        /// Saves the option right away so it carries over to later sessions, then repaints to show
        /// or hide the overlay.
        /// </summary>
        private void chkVisualizzaDatabase_CheckedChanged(object sender, EventArgs e)
        {
            utCfg.visualizzaDatabase = chkVisualizzaDatabase.Checked;
            utCfg.Save();
            pnlRicetta.Refresh();
        }
        /// <summary>
        /// printDialog1.Document is printDocument1, so the chosen printer settings apply to this
        /// print.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog() == DialogResult.OK)
            {
                printDocument1.Print();
            }
        }
        /// <summary>
        /// Prints only the current page's scan, with no red template or overlay. It is scaled to
        /// the margin width with its aspect ratio kept: a 1000x800 bitmap at a 650 margin width
        /// prints 520 high. HasMorePages is left false, so one page is printed.
        /// </summary>
        private void printDocument1_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            e.Graphics.DrawImage(btm[paginaCorrente], new RectangleF(new PointF(e.MarginBounds.X, e.MarginBounds.Y), new SizeF(e.MarginBounds.Width, (float)e.MarginBounds.Width / btm[paginaCorrente].Width * btm[paginaCorrente].Height)));
        }
    }
}
