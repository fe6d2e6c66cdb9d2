/*
 * Keeps a month's ricetta rows for one account in an SQLite store, and lets the user scan them
 * through TWAIN, import them from a folder, list, view, delete, analyse and export them. The
 * period and account picked in frmGetPer build the shared RicetteConto in ricette. Every query,
 * insert, delete and update goes through its connection and prepared commands. Scanned pages
 * arrive either through the message filter (modes below 4) or through the VSTwain PostScan event,
 * and both paths feed processaImmaginiScan, which numbers rows from nextNumRic.
 * aggiornaListaMazzette rebuilds the groups of 100 and refills idVisualizzati, which the grid,
 * viewer, export and analysis all index by position.
 */
namespace SolleFen
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Data.OleDb;
    using System.Data.SQLite;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using TwainLib;
    using ZENTEFEN;
    using ZENTEFEN.GesData;
    using ZENTEFEN.WIN;
  using System.IO;
  using System.Globalization;

    /// <summary>
    /// Main form; it also implements IMessageFilter so that window messages can be handed to the
    /// TWAIN driver while a TwainLib acquisition is running.
    /// </summary>
    public class FormMain : Form, IMessageFilter
    {
        /// <summary>
        /// True only while this form is registered as an application message filter; it guards
        /// against adding the filter twice and lets EndingScan remove it only once.
        /// </summary>
        private bool msgfilter = false;
        /// <summary>
        /// TwainLib session, opened on this form's window handle in the constructor and finished in
        /// Dispose.
        /// </summary>
        private Twain tw;
        private ZENTEFENTarCfg utCfg;
        private FormGetPeriodo frmGetPer;
        /// <summary>
        /// Current period/account context. Its dbCnn, cmdDb and cmdDbProdotto are shared by almost
        /// every method, and it is replaced whenever impostaPeriodoRicetta runs.
        /// </summary>
        private RicetteConto ricette;
        /// <summary>
        /// Every 2 seconds tmrSet_Tick puts the cursor back to normal once no processing is counted
        /// in currentRunProc.
        /// </summary>
        private Timer tmrSet = new Timer();
        /// <summary>
        /// Count of pending save operations. remoteAggiornaListaMazzette lowers it by one per call.
        /// While it is above zero, deleting rows and closing the form are refused, and the cursor
        /// shows AppStarting.
        /// </summary>
        private int currentRunProc = 0;
        /// <summary>
        /// Number given to the next scanned ricetta. It is set from the dialog before a scan,
        /// advanced once per front/back pair (or per page in front-only mode), and recomputed from
        /// the database after a period change or a delete.
        /// </summary>
        private int nextNumRic;
      private win_zentefen cn;
      /// <summary>
      /// Database ids of the listed ricette for the current month/account, ordered by nric. Export,
      /// analysis, the viewer and getNumId all address rows by their index in this list.
      /// </summary>
      private List<long> idVisualizzati = new List<long>();
      /// <summary>
      /// Created anew for each scan in acquisition modes 4 and above; the PostScan handler reads
      /// its images and state.
      /// </summary>
      private VintaSoft.Twain.VSTwain VSTwain1;

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlInfo;
        protected System.Windows.Forms.Panel pnlOp;
        protected System.Windows.Forms.Button btnInvia;
        protected System.Windows.Forms.Button btnImpostazionePeriodo;
        protected System.Windows.Forms.Button btnSelect;
        protected System.Windows.Forms.Button btnScansione;
        protected System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.ListView lstMazz;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel lblProgress;
        private System.Windows.Forms.ToolStripStatusLabel imgSaving;
        protected System.Windows.Forms.Button btnConti;
        protected System.Windows.Forms.Button btnRicezione;
        protected System.Windows.Forms.Button btnRiepilogoInvii;
        protected System.Windows.Forms.Button btnImporta;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        protected System.Windows.Forms.Button btnAnalizza;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblConto;
        private System.Windows.Forms.Label lblPeriodo;
        private System.Windows.Forms.SplitContainer splitMain;
        protected System.Windows.Forms.Button btnCerca;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private ZENTEFEN.WIN.ZENTEFENDataGridView dgvRicette;
        protected System.Windows.Forms.Button btnExport;


        /// <summary>
        /// Builds the form, loads the configuration, starts the cursor timer and opens TWAIN.
        /// InitializeComponent must run first, because reading Handle for tw.Init creates the
        /// window. The period dialog gets GetStrConti as the source of its account combo; the real
        /// period and account are only chosen later, when FormMain_Shown calls
        /// impostaPeriodoRicetta.
        /// </summary>
        public FormMain(win_zentefen cn)
        {
            this.InitializeComponent();

          this.cn = cn;

          this.utCfg = ZENTEFENTarCfg.Load();

          tmrSet.Interval = 2000;
          tmrSet.Tick += new EventHandler(tmrSet_Tick);
          tmrSet.Start();

          this.tw = new Twain();
          this.tw.Init(this.Handle);
          // Placeholder context for the current month with an empty account; impostaPeriodoRicetta
          // replaces it once the form is shown.
          this.ricette = new RicetteConto(DateTime.Now.Year, DateTime.Now.Month, "", utCfg.PosizioneDati);
          
          ZENTEFEN.WIN.FormGetPeriodo.CaricaComboBox d = new ZENTEFEN.WIN.FormGetPeriodo.CaricaComboBox(this.GetStrConti);
          this.frmGetPer = new FormGetPeriodo(false, DateTime.Now, new ZENTEFEN.WIN.ZENTEFENColor("ZENTEFEN FIXME"), d,"Conto");
          // Restricts the period dialog to a single month, since every query here filters on one
          // mese/anno pair.
          this.frmGetPer.DataSelez.Periodo = periodi.UNSOLOMESE;
        }

    /// <summary>
    /// Returns the account names for the month of dt, for the period dialog's combo box.
    /// impostaPeriodoRicetta also indexes this result with the dialog's selected index, so both
    /// calls must return the list in the same order.
    /// </summary>
    public string[] GetStrConti(DateTime dt)
    {
      RicetteConto rc = new RicetteConto(dt.Year, dt.Month, "", utCfg.PosizioneDati);
      DbCommand cmd = rc.dbCnn.CreateCommand();
      List<string> l = new List<string>();

      // The UNION joins accounts in the conto table that have no ricetta rows with every account
      // value used by ricetta rows. The LEFT JOIN keeps accounts that appear only in ricetta, and
      // only the first column, the name, is kept.
      cmd.CommandText = @"SELECT nome, conto.descrizione FROM conto where nome not in (SELECT ricetta.conto FROM ricetta " +
        " GROUP BY conto) UNION SELECT conto,conto.descrizione FROM ricetta left join conto " +
        " on ricetta.conto = conto.nome GROUP BY conto";

      using (DbDataReader r = cmd.ExecuteReader())
      {
        while (r.Read())
        {
          l.Add((string)r[0]);
        }

        // With no accounts at all the combo still gets one entry, "0", so that index 0 resolves to
        // a name.
        if (l.Count == 0)
          l.Add("0");

        return l.ToArray();
      }
    }

        /// <summary>
        /// Runs every 2 seconds and clears the AppStarting cursor only when nothing is left in
        /// progress; the Default-to-AppStarting change happens in the save paths.
        /// </summary>
        private void tmrSet_Tick(object sender , EventArgs e)
        {
          if ((currentRunProc == 0)&& (this.Cursor == Cursors.AppStarting))
            this.Cursor = Cursors.Default;
          
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
          // The TWAIN session is finished before the designer components are disposed.
          if (disposing)
          {
            tw.Finish();
            if (components != null)
            {
              components.Dispose();
            }
          }
          base.Dispose(disposing);
        }

        /// <summary>
        /// Called for every message in the application queue while a TwainLib scan is active.
        /// Messages the driver does not own (TwainCommand.Not) return false and are dispatched
        /// normally; every other command is consumed by returning true. The close, transfer and
        /// error cases all end with EndingScan and CloseSrc, which remove this filter and re-enable
        /// the form.
        /// </summary>
        bool IMessageFilter.PreFilterMessage(ref Message m)
        {
          Cursor.Current = Cursors.WaitCursor;

          TwainCommand c = tw.PassMessage(ref m);

          // Not a TWAIN message: let the form handle it normally.
          if (c == TwainCommand.Not)
            return false;

          switch (c)
          {
            case TwainCommand.Null:
              break;

            case TwainCommand.CloseRequest:
                EndingScan();
                tw.CloseSrc();
              break;

            case TwainCommand.CloseOk:
                EndingScan();
                tw.CloseSrc();
              break;

            case TwainCommand.DeviceEvent:
              break;

            // Shows the saving icon and pumps messages so it paints before the transfer blocks the
            // UI thread. The transferred pictures then go through the same processing used by the
            // VSTwain path.
            case TwainCommand.TransferReady:
              imgSaving.Visible = true;
                Application.DoEvents();

              ArrayList pics = tw.TransferPictures();

              Application.DoEvents();

              processaImmaginiScan(pics);

              EndingScan();
              tw.CloseSrc();
              break;

            // On a driver error the progress indicators are hidden and, unlike the other cases,
            // the whole TWAIN session is finished, not just the source closed.
            case TwainCommand.Error:
              lblProgress.Visible = false;
              toolStripProgressBar1.Visible = false;
              MessageBox.Show("Errore Twain, controllare che lo scanner sia collegato", "Errore Twain",
                              MessageBoxButtons.OK, MessageBoxIcon.Hand);
              EndingScan();
              tw.CloseSrc();
              tw.Finish();
              break;
          }

          return true;
        }
        /// <summary>
        /// Stores a batch of scanned pages as ricetta rows, numbered upward from nextNumRic. When
        /// immSoloFronte is off, the pages are read in front/back pairs. Each item may be an
        /// unmanaged handle (IntPtr), which is turned into a Bitmap and then freed with
        /// FreeHGlobal, or it may already be a Bitmap. If a number already exists for the period
        /// and account, the user picks overwrite, skip or cancel, and YesAll/NoAll answers are
        /// remembered for the rest of the batch. The list refresh is done by impostaPeriodoRicetta.
        /// </summary>
        private void processaImmaginiScan(ArrayList pics)
        {
          ZENTEFEN.WIN.WaitCursor.Wait();

          toolStripProgressBar1.Style = ProgressBarStyle.Blocks;
          toolStripProgressBar1.Maximum = pics.Count;
          toolStripProgressBar1.Value = 0;
          toolStripProgressBar1.Visible = true;

          lblProgress.Text = "Salvataggio in corso...";
          lblProgress.Visible = true;

          // Slot 0 holds the front image and slot 1 the back. In front-only mode slot 1 is never
          // assigned and stays null.
          Bitmap[] btms = new Bitmap[2];
          // Starts as Yes so that the first conflict always opens the dialog; once the user
          // answers YesAll or NoAll, later conflicts reuse that answer without asking.
          ZENTEFEN.WIN.MemoryBoxResult choice = MemoryBoxResult.Yes;
          MemoryBox msg2 = new MemoryBox();
          bool annullato = false;

          // The step is 1 in front-only mode and 2 otherwise. For example, 5 duplex pages give k =
          // 0, 2, 4: pairs (0,1) and (2,3), then page 4 alone with no back.
          for (int k = 0; k < pics.Count; k += utCfg.immSoloFronte ? 1 : 2)
          {
            toolStripProgressBar1.Value = k;

            
            if (pics[k].GetType() == typeof(IntPtr))
            {
              btms[0] = ScanToBmp.getImmagine((IntPtr)pics[k]);
            }
            else
            {
              btms[0] = (Bitmap)pics[k];
            }

            if (!utCfg.immSoloFronte)
            {
              // An odd page count leaves the last front without a back, which is stored as null.
              if (k + 1 >= pics.Count)
              {
                btms[1] = null;
              }
              else if (pics[k + 1].GetType() == typeof(IntPtr))
              {
                btms[1] = ScanToBmp.getImmagine((IntPtr)pics[k + 1]);
              }
              else
              {
                btms[1] = (Bitmap)pics[k + 1];
              }
            }

            // Looks for an existing row with the same month, account, year and number to decide
            // whether a conflict exists.
            DbCommand cmdDb = ricette.dbCnn.CreateCommand();
            DbDataReader r;

            cmdDb.CommandText = "SELECT nric FROM ricetta WHERE mese=@mese AND conto=@conto AND anno=@anno AND nric=@nric ORDER BY nric";
            cmdDb.Parameters.Add(new SQLiteParameter("@mese", ricette.mese.ToString()));
            cmdDb.Parameters.Add(new SQLiteParameter("@conto", ricette.conto.ToString()));
            cmdDb.Parameters.Add(new SQLiteParameter("@anno", ricette.anno.ToString()));
            cmdDb.Parameters.Add(new SQLiteParameter("@nric", nextNumRic.ToString()));

            r = cmdDb.ExecuteReader();

            bool overWrite;

            using (r)
            {
              overWrite = false;

              if (r.HasRows)
              {
                // YesAll and NoAll skip the dialog; any other stored answer means the user is
                // asked again for this number.
                switch (choice)
                {
                  case MemoryBoxResult.YesAll:
                    break;
                  case MemoryBoxResult.NoAll:
                    break;
                  default:
                    msg2.LabelText = "La ricetta " + nextNumRic.ToString() + " esiste gia' vuoi sovrascriverla?";
                    msg2.Text = "ZENTEFEN Tar - Sovrascrivere?";
                    choice = msg2.ShowMemoryDialog();
                    break;
                }

                switch (choice)
                {
                  case MemoryBoxResult.Yes:
                  case MemoryBoxResult.YesAll:
                    overWrite = true;
                    break;
                  // Skipping keeps the existing row: the handles are freed, and the number is
                  // advanced so the next pair is checked against the following number.
                  case MemoryBoxResult.No:
                  case MemoryBoxResult.NoAll:
                    if (pics[k].GetType() == typeof(IntPtr))
                      Marshal.FreeHGlobal((IntPtr)pics[k]);

                    if (!utCfg.immSoloFronte && k + 1 < pics.Count && pics[k].GetType() == typeof(IntPtr))
                      Marshal.FreeHGlobal((IntPtr)pics[k + 1]);

                    nextNumRic++;
                    continue;
                  // Cancel frees this item and every remaining unmanaged handle, since they will
                  // not be processed.
                  case MemoryBoxResult.Cancel:
                    for (int z = k; z < pics.Count; z++)
                      if (pics[z].GetType() == typeof(IntPtr))
                        Marshal.FreeHGlobal((IntPtr)pics[z]);

                    // A break here only leaves the switch, so the flag is what stops the outer
                    // loop after the reader is disposed.
                    annullato = true;
                    break;

                }


              }
            }

            if (annullato)
              break;

            // overWrite selects INSERT OR REPLACE, so a confirmed conflict replaces the row that
            // has the same key.
            inserisciRicetta(btms, nextNumRic, ricette, overWrite);

            // The handle is released only after inserisciRicetta has encoded the Bitmap made from
            // it.
            if (pics[k].GetType() == typeof(IntPtr))
              Marshal.FreeHGlobal((IntPtr)pics[k]);

            if (!utCfg.immSoloFronte)
            {
              if (k + 1 < pics.Count && pics[k].GetType() == typeof(IntPtr))
                Marshal.FreeHGlobal((IntPtr)pics[k + 1]);
            }

            // Pumps messages once per page pair so the progress bar and status label repaint
            // during a long batch.
            Application.DoEvents();
            nextNumRic += 1;

            if ((currentRunProc > 0) && (this.Cursor == Cursors.Default))
              this.Cursor = Cursors.AppStarting;
          }

          // The saving indicators are hidden only when no other save is still counted.
          if (currentRunProc == 0)
          {
            imgSaving.Visible = false;
            lblProgress.Visible = false;
          }


          lblProgress.Text = currentRunProc.ToString() + " ricette da salvare...";
          toolStripProgressBar1.Visible = false;
          // Rebuilds the context and the list so the new rows and the next free number appear.
          impostaPeriodoRicetta();

        }

        /// <summary>
        /// Writes one scanned ricetta row. Almost every field is an empty string, analizzata is
        /// "0", and the images are encoded per utCfg.RGB. The SQL uses one positional ? per name in
        /// RicetteConto.struRic, so it depends on ricette.cmdDb already holding one named parameter
        /// per column, in the same order. For example, three columns a,b,c give "INSERT INTO
        /// ricetta (a,b,c) VALUES(?,?,?)", or "INSERT OR REPLACE INTO ..." when sovrascrivi is
        /// true.
        /// </summary>
        private void inserisciRicetta(Bitmap[] tmpBtm, int numRic, RicetteConto ricette, bool sovrascrivi)
        {
          ricette.cmdDb.CommandText = "INSERT " +(sovrascrivi ? " OR REPLACE " : "")+"INTO ricetta (" + RicetteConto.struRic[0];

          for (int i = 1; i < RicetteConto.struRic.Length; i++)
          {
            ricette.cmdDb.CommandText = ricette.cmdDb.CommandText + "," + RicetteConto.struRic[i];
          }

          ricette.cmdDb.CommandText = ricette.cmdDb.CommandText + ") VALUES(?";

          for (int i = 1; i < RicetteConto.struRic.Length; i++)
          {
            ricette.cmdDb.CommandText = ricette.cmdDb.CommandText + ",?";
          }

          ricette.cmdDb.CommandText = ricette.cmdDb.CommandText + ")";

          // Resets every parameter to null first, so that columns not assigned below are stored as
          // NULL instead of keeping values from the previous insert on this shared command.
          azzeraParametriInserimento();


          // The scan time is written in the sortable ISO format ("s"); this is the value the grid
          // shows as Data Scansione.
          ricette.cmdDb.Parameters["dataScansione"].Value = DateTime.Now.ToString("s");
          ricette.cmdDb.Parameters["mese"].Value = ricette.mese;
          ricette.cmdDb.Parameters["anno"].Value = ricette.anno;
          ricette.cmdDb.Parameters["usl_assto"].Value = "";
          ricette.cmdDb.Parameters["nric"].Value = numRic;
          ricette.cmdDb.Parameters["conto"].Value = ricette.conto;
          ricette.cmdDb.Parameters["data"].Value = "";
          ricette.cmdDb.Parameters["importo"].Value = "";
          ricette.cmdDb.Parameters["importo_ticket"].Value = "";
          ricette.cmdDb.Parameters["quota_ric"].Value = "";
          ricette.cmdDb.Parameters["quota_paz"].Value = "";
          ricette.cmdDb.Parameters["operatore"].Value = "";
          ricette.cmdDb.Parameters["nterm"].Value = "";
          ricette.cmdDb.Parameters["tipo_ric"].Value = "";
          ricette.cmdDb.Parameters["tipo_ese"].Value = "";
          ricette.cmdDb.Parameters["regione_asl"].Value = "";
          ricette.cmdDb.Parameters["patologia"].Value = "";
          ricette.cmdDb.Parameters["medico"].Value = "";
          ricette.cmdDb.Parameters["assto"].Value = "";
          ricette.cmdDb.Parameters["codice_iup"].Value = "";
          ricette.cmdDb.Parameters["nome_assto"].Value = "";
          ricette.cmdDb.Parameters["data_comp"].Value = "";
          ricette.cmdDb.Parameters["eta_assto"].Value = "";
          ricette.cmdDb.Parameters["npezz"].Value = "";
          ricette.cmdDb.Parameters["chiuric"].Value = "";
          ricette.cmdDb.Parameters["prov_assto"].Value = "";
          ricette.cmdDb.Parameters["provres_assto"].Value = "";
          ricette.cmdDb.Parameters["sesso_assto"].Value = "";
          ricette.cmdDb.Parameters["suggerita"].Value = "";
          ricette.cmdDb.Parameters["integrativa"].Value = "";
          ricette.cmdDb.Parameters["sospesa"].Value = "";
          ricette.cmdDb.Parameters["regione_assto"].Value = "";
          ricette.cmdDb.Parameters["readonly"].Value = "";
          ricette.cmdDb.Parameters["errprod"].Value = "";
          ricette.cmdDb.Parameters["contoASL"].Value = "";
          ricette.cmdDb.Parameters["imp_scontoDL"].Value = "";
          ricette.cmdDb.Parameters["contributo_nott"].Value = "";
          ricette.cmdDb.Parameters["libero"].Value = "";
          ricette.cmdDb.Parameters["codice_ricetta"].Value = "";
          ricette.cmdDb.Parameters["compilazione"].Value = "";
          ricette.cmdDb.Parameters["tipo_ric_mef"].Value = "";
          ricette.cmdDb.Parameters["cod_esenzione"].Value = "";
          ricette.cmdDb.Parameters["stato_estero"].Value = "";
          ricette.cmdDb.Parameters["istituz_estera"].Value = "";
          ricette.cmdDb.Parameters["id_estero"].Value = "";
          ricette.cmdDb.Parameters["tessera_estero"].Value = "";
          ricette.cmdDb.Parameters["cod_fiscale"].Value = "";
          ricette.cmdDb.Parameters["cod_fiscale_discord"].Value = "";
          ricette.cmdDb.Parameters["data_nascita_estero"].Value = "";
          ricette.cmdDb.Parameters["analizzata"].Value = "0";
          ricette.cmdDb.Parameters["firma_farmacia"].Value = "";
          ricette.cmdDb.Parameters["nota1"].Value = "";
          ricette.cmdDb.Parameters["nota2"].Value = "";
          ricette.cmdDb.Parameters["MAT1"].Value = "";
          ricette.cmdDb.Parameters["MAT2"].Value = "";


          MemoryStream m;
          // Black-and-white mode stores TIFF in immagine/immagineRetro, while RGB mode stores JPEG
          // in fronte_colore/retro_colore. A null Bitmap leaves its column NULL.
          if (!utCfg.RGB)
          {
            if (tmpBtm[0] != null)
            {
              m = new MemoryStream();
              tmpBtm[0].Save(m, ImageFormat.Tiff);
              ricette.cmdDb.Parameters["immagine"].Value = m.ToArray();
              m.Close();
            }
            if (!utCfg.immSoloFronte)
            {
              if (tmpBtm[1] != null)
              {
                m = new MemoryStream();
                tmpBtm[1].Save(m, ImageFormat.Tiff);
                ricette.cmdDb.Parameters["immagineRetro"].Value = m.ToArray();
                m.Close();
              }
            }
          }
          else
          {

            if (tmpBtm[0] != null)
            {
              m = new MemoryStream();
              tmpBtm[0].Save(m, ImageFormat.Jpeg);
              ricette.cmdDb.Parameters["fronte_colore"].Value = m.ToArray();
              m.Close();
            }
            if (!utCfg.immSoloFronte)
            {
              if (tmpBtm[1] != null)
              {
                m = new MemoryStream();
                tmpBtm[1].Save(m, ImageFormat.Jpeg);
                ricette.cmdDb.Parameters["retro_colore"].Value = m.ToArray();
                m.Close();
              }
            }
          }

          ricette.cmdDb.ExecuteNonQuery();
        }

      /// <summary>
      /// Linear search over the installed GDI+ encoders for the first one whose MimeType matches
      /// exactly; returns null when none matches.
      /// </summary>
      private static ImageCodecInfo GetEncoderInfo(String mimeType)
      {
        int j;
        ImageCodecInfo[] encoders;
        encoders = ImageCodecInfo.GetImageEncoders();
        for (j = 0; j < encoders.Length; ++j)
        {
          if (encoders[j].MimeType == mimeType)
            return encoders[j];
        }
        return null;
      }

        /// <summary>
        /// Sets the Value of every struRic parameter on the shared insert command to null; both
        /// inserisciRicetta overloads call it before assigning fields.
        /// </summary>
        private void azzeraParametriInserimento()
        {
          foreach (string p in RicetteConto.struRic)
            ricette.cmdDb.Parameters[p].Value = null;
        }

        /// <summary>
        /// Import overload: writes a ricetta row from an image already encoded as bytes, plus the
        /// fields read from its companion XML file. The ID_RICETTA element also pulls details from
        /// the Access table RicetteT through mdbCommand. The row is always written with INSERT OR
        /// REPLACE and analizzata "I". Up to six product/lot pairs are then inserted into prodotto,
        /// linked to the new row's id.
        /// </summary>
        private void inserisciRicetta(byte[] fronte, byte[] retro, int numRic, RicetteConto ricette, string fileXml, OleDbCommand mdbCommand)
        {
            ricette.cmdDb.CommandText = "INSERT OR REPLACE INTO ricetta (" + RicetteConto.struRic[0];

            for (int i = 1; i < RicetteConto.struRic.Length; i++)
            {
              ricette.cmdDb.CommandText = ricette.cmdDb.CommandText + "," + RicetteConto.struRic[i];
            }

            ricette.cmdDb.CommandText = ricette.cmdDb.CommandText + ") VALUES(?";

            for (int i = 1; i < RicetteConto.struRic.Length; i++)
            {
              ricette.cmdDb.CommandText = ricette.cmdDb.CommandText + ",?";
            }

            ricette.cmdDb.CommandText = ricette.cmdDb.CommandText + ")";

            azzeraParametriInserimento();

          // Six slots, one per CODICEPRODOTTO_n/CODICELOTTO_n element pair, with n = 1..6 stored
          // at index n-1.
          string[] prodotto = new string[6];
          string[] lotto = new string[6];

          System.Xml.XmlDocument xmlComp = new System.Xml.XmlDocument();
          // Setting XmlResolver to null stops Load from fetching external DTDs or entities
          // referenced by the XML file.
          xmlComp.XmlResolver = null;
          xmlComp.Load(fileXml);

          System.Xml.XmlNodeReader r = new System.Xml.XmlNodeReader(xmlComp);

          // Walks every element in document order. ReadString takes the element's text content,
          // and each recognised tag name, matched case-insensitively, fills one insert parameter
          // or one product slot.
          while (r.Read())
          {
            if (r.NodeType == System.Xml.XmlNodeType.Element)
            {
              switch (r.LocalName.ToUpper())
              {
                case "ID_RICETTA":
                  {
                    string num = r.ReadString();
                    int idRic;
                    // A non-numeric ID leaves idRic at 0, and the lookup then runs with ID 0.
                    int.TryParse(num, out idRic);
                    mdbCommand.CommandText = "SELECT TipoEsenzione,EtaAssistito,SessoAssistito,DataNascitaAssistito,Anomalia," +
                        "DataCompilazioneMedico,DataEvasione,TotaleLordo,TotaleNetto FROM RicetteT WHERE ID=?";
                    mdbCommand.Parameters.Clear();
                    mdbCommand.Parameters.AddWithValue("ID", idRic);

                    using (OleDbDataReader v = mdbCommand.ExecuteReader())
                    {
                      if (v.Read())
                      {
                        ricette.cmdDb.Parameters["cod_esenzione"].Value = v["TipoEsenzione"].ToString();
                        ricette.cmdDb.Parameters["eta_assto"].Value = v["EtaAssistito"].ToString();
                        ricette.cmdDb.Parameters["sesso_assto"].Value = v["SessoAssistito"].ToString();


                        if (v["DataNascitaAssistito"].GetType() != typeof(DBNull))
                          ricette.cmdDb.Parameters["data_nascita_assto"].Value = ((DateTime)v["DataNascitaAssistito"]).ToString("s");

                        ricette.cmdDb.Parameters["anomalia"].Value = v["Anomalia"].ToString();
                        // Dates are written as yyyy/MM/dd with two-digit month and day; for
                        // example, 5 March 2010 becomes "2010/03/05".
                        ricette.cmdDb.Parameters["data_comp"].Value = ((DateTime)v["DataCompilazioneMedico"]).Year + "/" + ((DateTime)v["DataCompilazioneMedico"]).Month.ToString("00") + "/" + ((DateTime)v["DataCompilazioneMedico"]).Day.ToString("00");
                        ricette.cmdDb.Parameters["data"].Value = ((DateTime)v["DataEvasione"]).Year + "/" + ((DateTime)v["DataEvasione"]).Month.ToString("00") + "/" + ((DateTime)v["DataEvasione"]).Day.ToString("00");
                        ricette.cmdDb.Parameters["importo"].Value = ((float)v["TotaleLordo"]).ToString();
                        ricette.cmdDb.Parameters["totale_netto"].Value = ((float)v["TotaleNetto"]).ToString();

                      }
                    }
                  }
                  break;

                case "STAMPAPC":
                  ricette.cmdDb.Parameters["compilazione"].Value = r.ReadString();
                  break;
                case "CODICEFISCALE":
                  ricette.cmdDb.Parameters["cod_fiscale"].Value = r.ReadString();
                  break;

                case "PROV_ASL":
                  ricette.cmdDb.Parameters["usl_assto"].Value = r.ReadString();
                  break;

                case "PAZIENTE":
                  ricette.cmdDb.Parameters["nome_assto"].Value = r.ReadString();
                  break;

                case "NUMPRODOTTI":
                  ricette.cmdDb.Parameters["npezz"].Value = r.ReadString();
                  break;

                case "FIRMAMEDICO":
                  ricette.cmdDb.Parameters["medico"].Value = r.ReadString();
                  break;

                case "PATOLOGIA":
                  ricette.cmdDb.Parameters["patologia"].Value = r.ReadString();
                  break;

                case "TIPORICETTA":
                  ricette.cmdDb.Parameters["tipo_ric"].Value = r.ReadString();
                  break;

                case "UIP":
                  ricette.cmdDb.Parameters["codice_iup"].Value = r.ReadString();
                  break;

                case "REGIONE":
                  ricette.cmdDb.Parameters["MAT1"].Value = r.ReadString();
                  break;

                case "RICETTARIO":
                  ricette.cmdDb.Parameters["MAT2"].Value = r.ReadString();
                  break;

                case "PROVINCIA":
                  ricette.cmdDb.Parameters["provres_assto"].Value = r.ReadString();
                  break;
                case "SUGGERITA":
                  ricette.cmdDb.Parameters["suggerita"].Value = r.ReadString();
                  break;

                case "ASL":
                  ricette.cmdDb.Parameters["contoASL"].Value = r.ReadString();
                  break;
                case "FIRMAFARMACIA":
                  ricette.cmdDb.Parameters["firma_farmacia"].Value = r.ReadString();
                  break;
                case "BAR_CODFISCALE":
                  ricette.cmdDb.Parameters["bar_codfiscale"].Value = r.ReadString();
                  break;
                case "PARCHEGGIATA":
                  ricette.cmdDb.Parameters["sospesa"].Value = r.ReadString();
                  break;

                case "CODICEPRODOTTO_1":
                  prodotto[0] = r.ReadString();
                  break;
                case "CODICELOTTO_1":
                  lotto[0] = r.ReadString();
                  break;
                case "CODICEPRODOTTO_2":
                  prodotto[1] = r.ReadString();
                  break;
                case "CODICELOTTO_2":
                  lotto[1] = r.ReadString();
                  break;
                case "CODICEPRODOTTO_3":
                  prodotto[2] = r.ReadString();
                  break;
                case "CODICELOTTO_3":
                  lotto[2] = r.ReadString();
                  break;
                case "CODICEPRODOTTO_4":
                  prodotto[3] = r.ReadString();
                  break;
                case "CODICELOTTO_4":
                  lotto[3] = r.ReadString();
                  break;
                case "CODICEPRODOTTO_5":
                  prodotto[4] = r.ReadString();
                  break;
                case "CODICELOTTO_5":
                  lotto[4] = r.ReadString();
                  break;
                case "CODICEPRODOTTO_6":
                  prodotto[5] = r.ReadString();
                  break;
                case "CODICELOTTO_6":
                  lotto[5] = r.ReadString();
                  break;

                case "NOTA1":
                  ricette.cmdDb.Parameters["nota1"].Value = r.ReadString();
                  break;
                case "NOTA2":
                  ricette.cmdDb.Parameters["nota2"].Value = r.ReadString();
                  break;
              }
            }
          }

          // Key and bookkeeping fields are assigned after the XML pass, so they override anything
          // the XML set. Fields with no source are stored as empty strings.
          ricette.cmdDb.Parameters["dataScansione"].Value = DateTime.Now.ToString("s");
          ricette.cmdDb.Parameters["mese"].Value = ricette.mese;
          ricette.cmdDb.Parameters["anno"].Value = ricette.anno;
          ricette.cmdDb.Parameters["nric"].Value = numRic;
          ricette.cmdDb.Parameters["conto"].Value = ricette.conto;
          ricette.cmdDb.Parameters["importo_ticket"].Value = "";
          ricette.cmdDb.Parameters["quota_ric"].Value = "";
          ricette.cmdDb.Parameters["quota_paz"].Value = "";
          ricette.cmdDb.Parameters["operatore"].Value = "";
          ricette.cmdDb.Parameters["nterm"].Value = "";
          ricette.cmdDb.Parameters["tipo_ese"].Value = "";
          ricette.cmdDb.Parameters["prov_assto"].Value = "";
          ricette.cmdDb.Parameters["assto"].Value = "";
          ricette.cmdDb.Parameters["chiuric"].Value = "";
          ricette.cmdDb.Parameters["integrativa"].Value = "";
          ricette.cmdDb.Parameters["regione_assto"].Value = "";
          ricette.cmdDb.Parameters["readonly"].Value = "";
          ricette.cmdDb.Parameters["errprod"].Value = "";
          ricette.cmdDb.Parameters["regione_asl"].Value = "";
          ricette.cmdDb.Parameters["imp_scontoDL"].Value = "";
          ricette.cmdDb.Parameters["contributo_nott"].Value = "";
          ricette.cmdDb.Parameters["libero"].Value = "";
          ricette.cmdDb.Parameters["codice_ricetta"].Value = "";
          ricette.cmdDb.Parameters["tipo_ric_mef"].Value = "";
          ricette.cmdDb.Parameters["stato_estero"].Value = "";
          ricette.cmdDb.Parameters["istituz_estera"].Value = "";
          ricette.cmdDb.Parameters["id_estero"].Value = "";
          ricette.cmdDb.Parameters["tessera_estero"].Value = "";
          ricette.cmdDb.Parameters["cod_fiscale_discord"].Value = "";
          ricette.cmdDb.Parameters["data_nascita_estero"].Value = "";
          ricette.cmdDb.Parameters["analizzata"].Value = "I";

          if (fronte != null)
            ricette.cmdDb.Parameters["immagine"].Value = fronte;

          if (retro != null)
            ricette.cmdDb.Parameters["immagineRetro"].Value = retro;

          ricette.cmdDb.ExecuteNonQuery();

          // Reads back the rowid of the row just written, which becomes the ricetta value of its
          // product rows.
          ricette.cmdDb.CommandText = "SELECT last_insert_rowid() FROM ricetta";
          string lastId = null;

          using (DbDataReader r1 = ricette.cmdDb.ExecuteReader())
          {
            if (r1.Read())
              lastId = r1[0].ToString();
          }

          if (lastId != null)
          {
            for (int i = 0; i < prodotto.Length; i++)
            {
              // Empty slots are skipped. A code that parses as an Int32 is stored as is, while any
              // other code is converted with ZENTEFEN.util.Minsan10 before insertion. posizione
              // records the slot index 0 to 5.
              if (prodotto[i] != null && prodotto[i] != "")
              {
                int tmp;

                if (!Int32.TryParse(prodotto[i], out tmp))
                  prodotto[i] = ZENTEFEN.util.Minsan10(prodotto[i]);

                ricette.cmdDbProdotto.CommandText = "INSERT INTO prodotto (codice_lotto, codice_prod, ricetta, posizione) VALUES(?,?,?,?)";
                ricette.cmdDbProdotto.Parameters["codice_lotto"].Value = lotto[i];
                ricette.cmdDbProdotto.Parameters["codice_prod"].Value = prodotto[i];
                ricette.cmdDbProdotto.Parameters["ricetta"].Value = lastId;
                ricette.cmdDbProdotto.Parameters["posizione"].Value = i;
                ricette.cmdDbProdotto.ExecuteNonQuery();


              }
            }
          }
        }

        /// <summary>
        /// Undoes the setup done in btnScansione_Click: removes the message filter, re-enables the
        /// form and brings it forward. The msgfilter check makes a second call harmless.
        /// </summary>
        private void EndingScan()
        {
            if (this.msgfilter)
            {
                Application.RemoveMessageFilter(this);
                msgfilter = false;
                this.Enabled = true;
                this.Activate();
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
          ZENTEFEN.WIN.WaitCursor.Wait();
            this.Close();
        }

        /// <summary>
        /// Asks for the starting number, proposed as the next free one, then starts a scan. Modes
        /// below 4 use TwainLib: the form is disabled and registered as a message filter until
        /// PreFilterMessage sees the transfer end. Other modes use a new VSTwain instance, whose
        /// PostScan event delivers the images.
        /// </summary>
        private void btnScansione_Click(object sender, EventArgs e)
        {
          ZENTEFEN.WIN.WaitCursor.Wait();

          FormChiediRicetta frmCric = new FormChiediRicetta(ricette.GetNextRic());

          if (frmCric.ShowDialog() == DialogResult.OK)
          {
            // The number confirmed in the dialog overrides the proposed one and becomes the first
            // number used by processaImmaginiScan.
            nextNumRic = Convert.ToInt32(frmCric.lblNumRic.Text);

            toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
            toolStripProgressBar1.Visible = true;

            lblProgress.Text = "Scansione in corso...";
            lblProgress.Visible = true;


            // The filter is added only if it is not already active, so a repeated click cannot
            // register the form twice.
            if (utCfg.modalitaAcquisizione < 4)
            {
              if (!this.msgfilter)
              {
                this.Enabled = false;
                msgfilter = true;

                Application.AddMessageFilter(this);
              }


              tw.Acquire(utCfg.modalitaAcquisizione, utCfg.RGB, utCfg.visErrori);


            }
            else
            {
              VSTwain1 = new VintaSoft.Twain.VSTwain();
              VSTwain1.StartDevice();

              // A single VSTwain acquisition is capped at 150 images.
              VSTwain1.maxImages = 150;

              // subscribe for PostScan event
              VSTwain1.PostScan += new VintaSoft.Twain.VSTwain.PostScanEventHandler(VSTwain1_PostScanEvent);
              // subscribe for Progress event
              VSTwain1.Progress += new VintaSoft.Twain.VSTwain.ProgressEventHandler(ImageProcessing_Progress);

              // Mode 5 shows the driver's own interface. Any other mode of 4 or above scans
              // without UI at 200 dpi, black and white, duplex from the feeder.
              if (utCfg.modalitaAcquisizione == 5)
              {
                VSTwain1.showUI = true;
              }
              else
              {
                VSTwain1.showUI = false;
                VSTwain1.unitOfMeasure = VintaSoft.Twain.UnitOfMeasure.UOM_INCHES;
                VSTwain1.resolution = 200;
                VSTwain1.autoFeed = true;
                VSTwain1.duplexEnabled = true;
                VSTwain1.feederEnabled = true;
                VSTwain1.pixelType = VintaSoft.Twain.PixelType.PT_BW;
              }

              
              // The source is disabled when acquisition ends; the PostScan handler waits for that
              // state before collecting the images.
              VSTwain1.disableAfterAcquire = true;

              // open the source
              VSTwain1.OpenDataSource();
              // start the acquiring process
              VSTwain1.Acquire();
            }
          }
        }

        /// <summary>
        /// Runs after each VSTwain scan step. A failed step with a non-zero error code shows the
        /// driver's error text and stops. Once the source is disabled, every acquired image is
        /// gathered into one list and stored in a single processaImmaginiScan batch.
        /// </summary>
        void VSTwain1_PostScanEvent(object sender, VintaSoft.Twain.PostScanEventArgs e)
        {
          if (!e.Flag)
          {
            if (VSTwain1.errorCode != 0)
            {
              MessageBox.Show(VSTwain1.errorString);
              return;
            }
          }
          else if (VSTwain1.dataSourceState == VintaSoft.Twain.DataSourceState.SOURCE_DISABLED)
          {
            int cnt;

            // get number of previously acquired bitmaps
            cnt = VSTwain1.numImages;

            ArrayList pics = new ArrayList();

            for (cnt = 0; cnt < VSTwain1.numImages; cnt++)
            {
              pics.Add(VSTwain1.GetImage(cnt));
            }
            processaImmaginiScan(pics);
          }
        }

        private void ImageProcessing_Progress(object sender, VintaSoft.Twain.ProgressEventArgs e)
        {
        }

        /// <summary>
        /// Reloads the period/account context only if the dialog is confirmed.
        /// </summary>
        private void btnImpostazionePeriodo_Click(object sender, EventArgs e)
        {
          ZENTEFEN.WIN.WaitCursor.Wait();

          if (this.frmGetPer.ShowDialog() == DialogResult.OK)
          {

            impostaPeriodoRicetta();

          }
        }

        /// <summary>
        /// Rebuilds ricette from the month and account chosen in frmGetPer, then updates the
        /// labels, the next free number and the group list. The account name is looked up by the
        /// dialog's selected index in GetStrConti's result. If that fails for any reason, the
        /// dialog is shown once more and the lookup is retried without a handler, so a second
        /// failure propagates.
        /// </summary>
        private void impostaPeriodoRicetta()
        {
          ZENTEFEN.WIN.WaitCursor.Wait();

          try
          {
            ricette = new RicetteConto(frmGetPer.DataSelez.DtInizio.Year, frmGetPer.DataSelez.DtInizio.Month,
            this.GetStrConti(frmGetPer.DataSelez.DtInizio)[frmGetPer.cmbSelezionato], this.utCfg.PosizioneDati);

          }
          catch
          {
            MessageBox.Show("Selezionare un conto esistente", "Conto inesistente", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            this.frmGetPer.ShowDialog();
            ricette = new RicetteConto(frmGetPer.DataSelez.DtInizio.Year, frmGetPer.DataSelez.DtInizio.Month,
            this.GetStrConti(frmGetPer.DataSelez.DtInizio)[frmGetPer.cmbSelezionato], utCfg.PosizioneDati);
          }

          // The month name comes from the current culture; MonthNames is zero-based, hence Month -
          // 1.
          lblPeriodo.Text = CultureInfo.CurrentCulture.DateTimeFormat.MonthNames[frmGetPer.DataSelez.DtInizio.Month - 1]
            + " " + frmGetPer.DataSelez.DtInizio.Year.ToString();
          lblConto.Text = "Conto: " + ricette.conto + " " + ricette.descrConto;
          nextNumRic = ricette.GetNextRic();
          toolStripProgressBar1.Style = ProgressBarStyle.Blocks;
          toolStripProgressBar1.Value = 0;
          toolStripProgressBar1.Visible = true;
          aggiornaListaMazzette(true);
          toolStripProgressBar1.Visible = false;
        }

        /// <summary>
        /// Public entry that lowers the pending-save count by one and refreshes the list. At zero,
        /// the saving indicators and AppStarting cursor are cleared; otherwise the label shows how
        /// many saves remain.
        /// </summary>
        public void remoteAggiornaListaMazzette()
        {
          currentRunProc--;

          if (currentRunProc == 0)
          {
            imgSaving.Visible = false;
            lblProgress.Visible = false;


            if (this.Cursor == Cursors.AppStarting)
              this.Cursor = Cursors.Default;

          }
          else
          {
            lblProgress.Text = currentRunProc.ToString() + " ricette da salvare...";
            if (this.Cursor == Cursors.Default)
              this.Cursor = Cursors.AppStarting;
          }


          aggiornaListaMazzette(true);
        }

        /// <summary>
        /// Reloads the ids and numbers of the current month/account in nric order into
        /// idVisualizzati, then builds one list item per block of 100 numbers that holds at least
        /// one row. The previously selected index is restored when it still exists, which reloads
        /// the grid for that block.
        /// </summary>
        private void aggiornaListaMazzette(bool remoto)
        {
          int sel = 0;
          dgvRicette.Rows.Clear();

          if (lstMazz.SelectedIndices.Count > 0)
            sel = lstMazz.SelectedIndices[0];

          DbCommand cmd = ricette.dbCnn.CreateCommand();

          cmd.Parameters.Add(new SQLiteParameter("nric"));



          cmd.CommandText = "SELECT nric,id FROM ricetta WHERE mese=@mese AND conto=@conto AND anno=@anno ORDER BY nric";
          cmd.Parameters.Add(new SQLiteParameter("@mese", ricette.mese.ToString()));
          cmd.Parameters.Add(new SQLiteParameter("@conto", ricette.conto));
          cmd.Parameters.Add(new SQLiteParameter("@anno", ricette.anno.ToString()));

          // qui comincio a popolare la listview
          List<ListViewItem> toInsert = new List<ListViewItem>();
          int currgroup = 0, newgroup;
          ListViewItem itemTmp;
          int currNumRic;
          // gruppi da 100 ricette

          idVisualizzati.Clear();
          using (DbDataReader r = cmd.ExecuteReader())
          {
            while (r.Read())
            {
              idVisualizzati.Add((long)r[1]);
              currNumRic = Convert.ToInt32(r["nric"]);

              // Integer division buckets numbers by hundreds: nric 1 to 100 is group 1, 101 to 200
              // is group 2, and so on. For example, 150 gives (149/100)+1 = 2, labelled "Ricette
              // 101-200". The Tag keeps the group number for the grid query.
              newgroup = ((currNumRic - 1) / 100) + 1;
              if (newgroup != currgroup)
              {
                itemTmp = new ListViewItem("Ricette " + (newgroup * 100 - 99).ToString() + "-" + (newgroup * 100).ToString(), 0);
                itemTmp.Tag = newgroup;
                toInsert.Add(itemTmp);

                currgroup = newgroup;
              }

            }
          }

          lstMazz.Items.Clear();
          lstMazz.Items.AddRange(toInsert.ToArray());

          try
          {
            // Reselects by position; if the new list is shorter, the exception is swallowed and
            // nothing is selected.
            lstMazz.Items[sel].Selected = true;
          }
          catch { }
        }

        /// <summary>
        /// Opens the settings dialog and, on OK, reloads the configuration and the current context.
        /// The connettiZENTEFENFarm flag is captured beforehand so a change can be detected.
        /// Turning it on only takes effect after a restart, so the user is offered an exit. Turning
        /// it off closes and drops the connection held in cn right away.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
          bool tmpConnettiFarm = utCfg.connettiZENTEFENFarm;          

          FormImpostazioni frm = new FormImpostazioni(utCfg, tw);
          if (frm.ShowDialog() == DialogResult.OK)
          {
            utCfg = ZENTEFENTarCfg.Load();
            this.impostaPeriodoRicetta();

            if (utCfg.connettiZENTEFENFarm != tmpConnettiFarm)
            {
              if (utCfg.connettiZENTEFENFarm==true)
              {
                if (MessageBox.Show("E' necessario uscire da ZENTEFEN Ricette per rendere effettive le modifiche.\nUscire ora?",
                  "Applicazione modifiche", MessageBoxButtons.YesNo, MessageBoxIcon.Question)== DialogResult.Yes)
                  Application.Exit();
                else
                  MessageBox.Show("Le modifiche saranno attivate al prossimo avvio di ZENTEFEN Ricette","Applicazione modifiche",
            MessageBoxButtons.OK,MessageBoxIcon.Asterisk);

              }
              else
              {
                if (cn != null)
                  cn.ConClose();

                cn = null;
              }
            }
          }
        }

        /// <summary>
        /// Fills the grid with the ricette of the selected block of 100. The columns are recreated
        /// each time by creaColonne, and every row must add its cells in exactly that column order:
        /// number, scan date, three action images, codes and so on, 17 cells in all. Column indexes
        /// 0, 2 and 3 are relied on by the click and cursor handlers.
        /// </summary>
        private void lstMazz_SelectedIndexChanged(object sender, EventArgs e)
        {
          ZENTEFEN.WIN.WaitCursor.Wait();

          if (this.lstMazz.SelectedIndices.Count > 0)
          {
            dgvRicette.Columns.Clear();
            dgvRicette.Rows.Clear();

            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            creaColonne();

            toolStripProgressBar1.Maximum = 101;
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Visible = true;

            string strProdotti = "";

            int numRic = (int)this.lstMazz.SelectedItems[0].Tag;
            DbCommand cmd1 = this.ricette.dbCnn.CreateCommand();

            DbCommand cmdDet = ricette.dbCnn.CreateCommand();
            cmdDet.Parameters.Add(new SQLiteParameter("id"));

            RicetteConto.generaParametriRicetta(cmdDet);

            cmdDet.CommandText = "SELECT id,nric,dataScansione,MAT1,MAT2,data,npezz,cod_fiscale,bar_codfiscale,provres_assto,cod_esenzione FROM ricetta " +
              "WHERE mese=@mese AND conto=@conto AND anno=@anno AND nric BETWEEN @nricDa AND @nricA ORDER BY nric";
            cmdDet.Parameters.Add(new SQLiteParameter("@mese", ricette.mese.ToString()));
            cmdDet.Parameters.Add(new SQLiteParameter("@conto", ricette.conto));
            cmdDet.Parameters.Add(new SQLiteParameter("@anno", ricette.anno.ToString()));
            // Group g covers numbers g*100-99 to g*100; for example, group 3 queries nric 201 to
            // 300.
            cmdDet.Parameters.Add(new SQLiteParameter("@nricDa", ((numRic * 100) - 99).ToString()));
            cmdDet.Parameters.Add(new SQLiteParameter("@nricA", ((numRic * 100)).ToString()));

            using (DbDataReader r = cmdDet.ExecuteReader(CommandBehavior.SequentialAccess))
            {
              while (r.Read())
              {
                DataGridViewRow row = new DataGridViewRow();

                DataGridViewCellCollection cells = row.Cells;

                DataGridViewCell c = new DataGridViewTextBoxCell();

                c.Value = r["nric"];
                cells.Add(c);

                c = new DataGridViewTextBoxCell();
                c.Value = (string)r["dataScansione"];
                cells.Add(c);

                c = new DataGridViewImageCell();
                c.Value = Properties.Resources.search;
                cells.Add(c);

                c = new DataGridViewImageCell();
                c.Value = Properties.Resources.delete;
                cells.Add(c);

                c = new DataGridViewImageCell();
                c.Value = Properties.Resources.record;
                cells.Add(c);

                c = new DataGridViewTextBoxCell();
                c.Value = r["MAT1"] + " " + r["MAT2"];
                cells.Add(c);

                strProdotti = "";
                c = new DataGridViewTextBoxCell();
                // Products for each row are read with a second command while the outer reader is
                // still open, and joined as "code:lot ; " entries. Rows whose code is empty are
                // left out.
                cmd1.CommandText = "SELECT codice_prod,codice_lotto FROM prodotto WHERE ricetta='"
                  + r["id"] + "' ORDER BY id ASC";

                using (DbDataReader r1 = cmd1.ExecuteReader())
                {
                  while (r1.Read())
                  {
                    if (r1[0] != typeof(DBNull))
                      strProdotti += (r1[0].ToString().Length > 0) ? r1[0] + ":" + r1[1] + " ; " : "";
                  }
                }
                c.Value = strProdotti;
                cells.Add(c);


                c = new DataGridViewTextBoxCell();
                cells.Add(c);

                c = new DataGridViewTextBoxCell();
                cells.Add(c);

                c = new DataGridViewTextBoxCell();
                c.Value = r["cod_fiscale"] + " : " + r["bar_codfiscale"];
                cells.Add(c);

                c = new DataGridViewTextBoxCell();
                c.Value = r["provres_assto"];
                cells.Add(c);

                c = new DataGridViewTextBoxCell();
                c.Value = r["cod_esenzione"];
                cells.Add(c);

                c = new DataGridViewTextBoxCell();
                cells.Add(c);

                c = new DataGridViewTextBoxCell();
                c.Value = r["data"];
                cells.Add(c);

                c = new DataGridViewTextBoxCell();
                c.Value = (r["npezz"]);
                cells.Add(c);

                c = new DataGridViewTextBoxCell();
                cells.Add(c);

                c = new DataGridViewTextBoxCell();
                cells.Add(c);

                rows.Add(row);
              }
            }

            dgvRicette.Rows.AddRange(rows.ToArray());
            toolStripProgressBar1.Visible = false;
          }
          else
            dgvRicette.Rows.Clear();
        }

        /// <summary>
        /// Adds the 17 grid columns in display order. The cell order in
        /// lstMazz_SelectedIndexChanged must match it, and the click handlers depend on Visualizza
        /// being index 2 and Rimuovi index 3.
        /// </summary>
        private List<DataGridViewColumn> creaColonne()
        {

          DataGridViewColumn col;

          DataGridViewColumnCollection cols = dgvRicette.Columns;


          col = new DataGridViewTextBoxColumn();
          col.Name = "numero";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);

          col = new DataGridViewTextBoxColumn();
          col.Name = "Data Scansione";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);

          col = new DataGridViewImageColumn();
          col.Name = "Visualizza";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          col.SortMode = DataGridViewColumnSortMode.NotSortable;
          col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
          cols.Add(col);

          col = new DataGridViewImageColumn();
          col.Name = "Rimuovi";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          col.SortMode = DataGridViewColumnSortMode.NotSortable;
          col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
          cols.Add(col);

          col = new DataGridViewImageColumn();
          col.Name = "Trasmessa";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          col.SortMode = DataGridViewColumnSortMode.NotSortable;
          col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
          cols.Add(col);

          col = new DataGridViewTextBoxColumn();
          col.Name = "Codici Ricetta";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);

          col = new DataGridViewTextBoxColumn();
          col.Name = "Codici Prodotti:Lotto";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);
          col = new DataGridViewTextBoxColumn();
          col.Name = "Nome";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);
          col = new DataGridViewTextBoxColumn();
          col.Name = "Indirizzo";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);

          col = new DataGridViewTextBoxColumn();
          col.Name = "CF : Barcode";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);

          col = new DataGridViewTextBoxColumn();
          col.Name = "Prov.";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);
          col = new DataGridViewTextBoxColumn();
          col.Name = "Esenzione";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);
          col = new DataGridViewTextBoxColumn();
          col.Name = "Descrizione";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);
          col = new DataGridViewTextBoxColumn();
          col.Name = "Data";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);
          col = new DataGridViewTextBoxColumn();
          col.Name = "N. Conf";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);
          col = new DataGridViewTextBoxColumn();
          col.Name = "Sospesa";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);
          col = new DataGridViewTextBoxColumn();
          col.Name = "Data Trasm.";
          col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
          cols.Add(col);

          return new List<DataGridViewColumn>();
        }

        /// <summary>
        /// The first period/account load happens here, once the form is on screen, and not in the
        /// constructor.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
          this.impostaPeriodoRicetta();
        }

        /// <summary>
        /// Column 2 opens the viewer at the clicked row's position in idVisualizzati. Column 3
        /// deletes the row with that number after confirmation, but only when no save is counted in
        /// currentRunProc. Header clicks (RowIndex -1) are ignored.
        /// </summary>
        private void dgvRicette_CellClick(object sender, DataGridViewCellMouseEventArgs e)
        {
          if (e.ColumnIndex == 2 && e.RowIndex >= 0)
          {
            this.visualizzaRicetta(ricette, this.getNumId(e.RowIndex));
          }
          if (e.ColumnIndex == 3 && e.RowIndex >= 0)
          {

            if (currentRunProc == 0)
            {

              if (MessageBox.Show("Eliminare la ricetta? Scegliendo si non sara' piu' possibile visualizzare la ricetta", "Elimina ricetta"
                      , MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
              {
                ZENTEFEN.WIN.WaitCursor.Wait();

                DbCommand cmdDb = ricette.dbCnn.CreateCommand();
                cmdDb.CommandText = "DELETE FROM ricetta WHERE mese=@mese AND conto=@conto AND anno=@anno AND nric=@nric";
                cmdDb.Parameters.Add(new SQLiteParameter("@mese", ricette.mese.ToString()));
                cmdDb.Parameters.Add(new SQLiteParameter("@conto", ricette.conto));
                cmdDb.Parameters.Add(new SQLiteParameter("@anno", ricette.anno.ToString()));
                cmdDb.Parameters.Add(new SQLiteParameter("@nric", this.getNumRic(e.RowIndex).ToString()));
                cmdDb.ExecuteNonQuery();

                Application.DoEvents();

                nextNumRic = ricette.GetNextRic();
                // The refresh is posted, so it runs after this click handler has returned instead
                // of clearing the grid rows from inside the grid's own event.
                BeginInvoke(new MethodInvoker(delegate { aggiornaListaMazzette(true); }));
              }
            }
            else
            {
              MessageBox.Show("Impossibile eliminare la ricetta durante l'elaborazione.\r\nAttendere la fine dell'elaborazione e riprovare.", "Impossibile eliminare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }

        /// <summary>
        /// Maps a grid row to its index in idVisualizzati: it reads the row's number, looks up its
        /// database id for the current month/account, and finds that id in the list. It returns 0
        /// when the row or the id is not found.
        /// </summary>
        private int getNumId(int row)
        {
          int n = getNumRic(row);

          DbCommand cmd = ricette.dbCnn.CreateCommand();

          cmd.CommandText = "SELECT id FROM ricetta WHERE mese=@mese AND conto=@conto AND anno=@anno AND nric=@nric";
          cmd.Parameters.Add(new SQLiteParameter("@mese", ricette.mese.ToString()));
          cmd.Parameters.Add(new SQLiteParameter("@conto", ricette.conto));
          cmd.Parameters.Add(new SQLiteParameter("@anno", ricette.anno.ToString()));
          cmd.Parameters.Add(new SQLiteParameter("@nric", n.ToString()));

          using (DbDataReader r = cmd.ExecuteReader(CommandBehavior.SingleResult))
          {
            if (r.Read())
            {
              return trovaId(idVisualizzati, (long)r[0]);
            }

          }
          return 0;
        }

        /// <summary>
        /// Returns the first position of id in the list, or 0 when it is absent.
        /// </summary>
        private int trovaId(List<long> idVisualizzati, long id)
        {
          for (int i = 0; i < idVisualizzati.Count; i++)
          {
            if (idVisualizzati[i] == id)
              return i;
          }
          return 0;
        }

        /// <summary>
        /// Opens the viewer modally on the shared context and id list, then reloads the
        /// configuration so settings saved while it was open apply here.
        /// </summary>
        private void visualizzaRicetta(RicetteConto ricette, int numRic)
        {
          ZENTEFEN.WIN.WaitCursor.Wait();

          FormVRic frmVr = new FormVRic(ricette, numRic, idVisualizzati, utCfg, cn);
          frmVr.ShowDialog();

          utCfg = ZENTEFENTarCfg.Load();
        }

        /// <summary>
        /// Reads the number from cell 0, the "numero" column.
        /// </summary>
        private int getNumRic(int row)
        {
          return Convert.ToInt32(dgvRicette.Rows[row].Cells[0].Value);
        }

        private void btnConti_Click(object sender, EventArgs e)
        {
          ZENTEFEN.WIN.WaitCursor.Wait();

          FormConti frm = new FormConti(this.ricette.dbCnn);
          if (frm.ShowDialog() == DialogResult.OK)
          {
            impostaPeriodoRicetta();
          }

        }

        /// <summary>
        /// Shows a hand cursor over the view and delete columns. The previous cursor is saved only
        /// if it is not already the hand, so moving between those two columns keeps the original
        /// cursor for the Leave handler.
        /// </summary>
        private void dgvRicette_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
          if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
          {
            if (this.Cursor != Cursors.Hand)
              lastCur = this.Cursor;

            this.Cursor = Cursors.Hand;
          }
        }
        private void dgvRicette_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
          if (e.ColumnIndex == 2 || e.ColumnIndex == 3)
          {
            this.Cursor = lastCur;
          }
        }

        private Cursor lastCur;
        /// <summary>
        /// Running totals in milliseconds added during importaRicette: time to read each image, and
        /// time from read start to the end of its insert.
        /// </summary>
        private double sumLett = 0;
        private double sumIns = 0;

        /// <summary>
        /// Closing is refused while any save is still counted in currentRunProc.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
          if (currentRunProc > 0)
          {
            MessageBox.Show("Elaborazione delle ricette in corso, impossibile chiudere il programma", "Impossibile chiudere",
              MessageBoxButtons.OK, MessageBoxIcon.Warning);
            e.Cancel = true;
          }
        }

        private void btnImporta_Click(object sender, EventArgs e)
        {
          ZENTEFEN.WIN.WaitCursor.Wait();

          folderBrowserDialog1.Description = "Importa ricette da";
          if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
          {
            importaRicette(folderBrowserDialog1.SelectedPath);
          }
        }

        /// <summary>
        /// Imports a folder whose name starts with yyyyMM (for example "201003..." gives year 2010,
        /// month 3). The folder must hold a ricette*.mdb Access file and .tif images, each with a
        /// same-named .xml. Each image file name gives its account from characters 12 to 16, with
        /// underscores removed, and its number from characters 24 to 28. All inserts happen between
        /// a transaction begun on the store's connection and its commit.
        /// </summary>
        private void importaRicette(string path)
        {
          ZENTEFEN.WIN.WaitCursor.Wait();

          toolStripProgressBar1.Style = ProgressBarStyle.Marquee;
          toolStripProgressBar1.Visible = true;

          lblProgress.Text = "Importazione in corso...";
          lblProgress.Visible = true;

          Application.DoEvents();

          ZENTEFEN.WIN.WaitCursor.Wait();

          int anno = Convert.ToInt32(Path.GetFileName(path).Substring(0, 4));
          int mese = Convert.ToInt32(Path.GetFileName(path).Substring(4, 2));

          RicetteConto rc = new RicetteConto(anno, mese, "", utCfg.PosizioneDati);

          byte[] fronte;
          string dbricette;
          OleDbConnection acs;


          try
          {
            // Takes the first match; the catch also covers a folder with no ricette*.mdb file,
            // where indexing the empty array throws.
            dbricette = Directory.GetFiles(path, "ricette*.mdb")[0];
          }
          catch
          {
            MessageBox.Show("Impossibile leggere il file ricette*.mdb", "Errore di importazione",
              MessageBoxButtons.OK, MessageBoxIcon.Error);
            lblProgress.Visible = false;
            toolStripProgressBar1.Visible = false;
            return;
          }

          acs = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbricette);
          acs.Open();
          OleDbCommand cmd = acs.CreateCommand();
          
          DbTransaction trans = rc.dbCnn.BeginTransaction();


          DateTime dtp;
          FileStream fs;

          foreach (string file in Directory.GetFiles(path, "*.tif"))
          {
            ZENTEFEN.WIN.WaitCursor.Wait();
            dtp = DateTime.Now;

            // For example, if characters 12 to 16 are "_1234", the account becomes "1234". Setting
            // rc.conto per file lets one folder hold several accounts.
            string tmConto = Path.GetFileName(file).Substring(12, 5).Replace("_", "");
            
            rc.conto = tmConto;

            fs = new FileStream(file, FileMode.Open, FileAccess.Read);
            fronte = new byte[fs.Length];
            fs.Read(fronte, 0, Convert.ToInt32(fs.Length));
            fs.Close();

            sumLett += (DateTime.Now - dtp).TotalMilliseconds;
            // The front bytes are stored as read from the .tif, with no back image; the matching
            // XML path is the same name with .xml instead of .tif.
            inserisciRicetta(fronte, null, Convert.ToInt32(Path.GetFileName(file).Substring(24, 5)), rc,
              file.Replace(".tif", ".xml"), cmd);

            sumIns += (DateTime.Now - dtp).TotalMilliseconds;
            Application.DoEvents();
          }

          trans.Commit();
          acs.Close();

          lblProgress.Visible = false;
          toolStripProgressBar1.Visible = false;
        }

        /// <summary>
        /// Writes the stored images of every listed ricetta to JPEG files in path, in
        /// idVisualizzati order. Files are named yyyyMM_account_NNNNNN with F for the front and R
        /// for the back, where NNNNNN is the position in the list plus one, not the nric. For
        /// example, year 2010, month 3, account 12 and the first row give "201003_12_000001F.jpg".
        /// </summary>
        private void esportaRicette(string path)
        {
          ZENTEFEN.WIN.WaitCursor.Wait(); 
          DbCommand cmd = ricette.dbCnn.CreateCommand();

          toolStripProgressBar1.Visible = true;
          toolStripProgressBar1.Style = ProgressBarStyle.Blocks;
          toolStripProgressBar1.Maximum = idVisualizzati.Count;
          toolStripProgressBar1.Value = 0;

          lblProgress.Visible = true;
          lblProgress.Text = "Esportazione in corso, attendere...";

          for (int i = 0; i < idVisualizzati.Count; i++)
          {
              Application.DoEvents();
              toolStripProgressBar1.Value += 1;

              // RGB mode exports the colour columns; otherwise it exports the TIFF columns. A NULL
              // column produces no file.
              if(utCfg.RGB)
                cmd.CommandText = "SELECT fronte_colore, retro_colore FROM ricetta  WHERE id='" + idVisualizzati[i] + "'";
              else
                cmd.CommandText = "SELECT immagine, immagineRetro FROM ricetta  WHERE id='" + idVisualizzati[i] + "'";

              using (DbDataReader r = cmd.ExecuteReader(CommandBehavior.SingleResult))
              {
                Image bmp;
                MemoryStream memStr;
                r.Read();

                if (r[0].GetType() != typeof(DBNull))
                {
                  memStr = new MemoryStream((byte[])r[0]);
                  bmp = Image.FromStream(memStr);
                  bmp.Save(Path.Combine(path,
                    ricette.anno.ToString() + ricette.mese.ToString("00") + "_" + ricette.conto + "_" + (i + 1).ToString("000000") + "F.jpg"),
                    ImageFormat.Jpeg);
                  bmp.Dispose();

                  Application.DoEvents();
                }

                if (r[1].GetType() != typeof(DBNull))
                {
                  memStr = new MemoryStream((byte[])r[1]);
                  bmp = Image.FromStream(memStr);
                  bmp.Save(Path.Combine(path,
                    ricette.anno.ToString() + ricette.mese.ToString("00") + "_" + ricette.conto + "_" + (i + 1).ToString("000000") + "R.jpg"),
                    ImageFormat.Jpeg);
                  bmp.Dispose();


                  Application.DoEvents();
                }
              }
          }

          lblProgress.Visible = false;
          toolStripProgressBar1.Visible = false;
        }

        /// <summary>
        /// Runs recognition on the stored front image of every listed ricetta. With checkBarcode
        /// on, the barcode result replaces MAT1/MAT2 and upserts up to one product row per
        /// non-empty code, by position. With checkTesti on, the text fields found on the image are
        /// written back. Progress advances by one per row.
        /// </summary>
        private void btnAnalizza_Click(object sender, EventArgs e)
        {
          ZENTEFEN.WIN.WaitCursor.Wait(); 

          Bitmap btm;
          MemoryStream memStr;

          DbCommand cmdDb = ricette.dbCnn.CreateCommand();

          toolStripProgressBar1.Visible = true;
          toolStripProgressBar1.Style = ProgressBarStyle.Blocks;
          toolStripProgressBar1.Maximum = idVisualizzati.Count;
          toolStripProgressBar1.Value = 0;

          lblProgress.Visible = true;
          lblProgress.Text = "Analisi in corso, attendere...";

          for (int i = 0; i < idVisualizzati.Count; i++)
          {
            Application.DoEvents();
            toolStripProgressBar1.Value += 1;
            if (utCfg.RGB)
              ricette.cmdDb.CommandText = "SELECT fronte_colore FROM ricetta  WHERE id='" + idVisualizzati[i] + "'";
            else
              ricette.cmdDb.CommandText = "SELECT immagine FROM ricetta  WHERE id='" + idVisualizzati[i] + "'";

            using (DbDataReader r = ricette.cmdDb.ExecuteReader(CommandBehavior.SingleResult))
            {
              r.Read();
              if (r[0].GetType() != typeof(DBNull))
              {
                memStr = new MemoryStream((byte[])r[0]);
                btm = (Bitmap)Image.FromStream(memStr);

                if (utCfg.checkBarcode)
                {
                  analisiRicetta.barcodeData d = analisiRicetta.EstraiBarcode(btm, utCfg.modalitaAnalisiBarcode);

                  cmdDb.CommandText = "UPDATE ricetta  SET MAT1=@mat1, MAT2=@mat2 WHERE id=@id";
                  cmdDb.Parameters.Clear();
                  cmdDb.Parameters.Add(new SQLiteParameter("@mat1", "" + d.mat1));
                  cmdDb.Parameters.Add(new SQLiteParameter("@mat2", "" + d.mat2));
                  cmdDb.Parameters.Add(new SQLiteParameter("@id", idVisualizzati[i].ToString()));
                  cmdDb.ExecuteNonQuery();

                  string lastId = idVisualizzati[i].ToString();

                  for (int j = 0; j < d.codProd.Length; j++)
                  {
                    if (d.codProd[j] != null && d.codProd[j] != "")
                    {
                      int tmp;

                      // As in import, a code that parses as an Int32 is kept, and any other code
                      // goes through ZENTEFEN.util.Minsan10 first.
                      if (!Int32.TryParse(d.codProd[j], out tmp))
                        d.codProd[j] = ZENTEFEN.util.Minsan10(d.codProd[j]);

                      ricette.cmdDbProdotto.CommandText = "INSERT OR REPLACE INTO prodotto (codice_lotto, codice_prod, ricetta, posizione) VALUES(?,?,?,?)";
                      ricette.cmdDbProdotto.Parameters["codice_lotto"].Value = d.codLotto[j];
                      ricette.cmdDbProdotto.Parameters["codice_prod"].Value = d.codProd[j];
                      ricette.cmdDbProdotto.Parameters["ricetta"].Value = lastId;
                      ricette.cmdDbProdotto.Parameters["posizione"].Value = j;
                      ricette.cmdDbProdotto.ExecuteNonQuery();
                    }
                  }
                }
                if (utCfg.checkTesti)
                {
                  analisiRicetta.textData d = analisiRicetta.EstraiTesti(btm);

                  // Each recognised text is placed inside a quoted SQL literal, so single quotes
                  // are stripped from it first; a quote would otherwise end the literal early.
                  cmdDb.CommandText = "UPDATE ricetta  SET cod_esenzione='" + d.codiceEsenzione.Replace("'", "")
                    + "' , cod_fiscale='" + d.codiceFiscale.Replace("'", "")
                    + "' , data_comp='" + d.dataMedico.Replace("'", "")
                    + "' , descrizione='" + d.descrizione.Replace("'", "")
                    + "' , nome_assto='" + d.nome.Replace("'", "")
                    + "' , npezz='" + d.numeroConfezioni.Replace("'", "")
                    + "' , prov_assto='" + d.provincia.Replace("'", "")
                    + "' WHERE id='" + idVisualizzati[i] + "'";

                  cmdDb.ExecuteNonQuery();

                }
                btm.Dispose();
              }
            }
          }

          lblProgress.Visible = false;
          toolStripProgressBar1.Visible = false;
        }

        private void btnCerca_Click(object sender, EventArgs e)
        {
          // The search window is modeless and shares the current context, configuration and
          // connection.
          FormCerca frm = new FormCerca(ricette, utCfg, cn);
          frm.Show();

        }

        /// <summary>
        /// Asks for a target folder and exports the images of all listed ricette there.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
          ZENTEFEN.WIN.WaitCursor.Wait();

          folderBrowserDialog1.Description = "Esporta immagini in";
          if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
          {
            esportaRicette(folderBrowserDialog1.SelectedPath);
          }
        }
      #region InitializeComponent
      /// <summary>
      /// This method is required for Windows Forms designer support.
      /// Do not change the method contents inside the source code editor. The Forms designer might
      /// not be able to load this method if it was changed manually.
      /// </summary>
      private void InitializeComponent()
      {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
        this.pnlMain = new System.Windows.Forms.Panel();
        this.splitMain = new System.Windows.Forms.SplitContainer();
        this.lstMazz = new System.Windows.Forms.ListView();
        this.imageList1 = new System.Windows.Forms.ImageList(this.components);
        this.pnlInfo = new System.Windows.Forms.Panel();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.lblPeriodo = new System.Windows.Forms.Label();
        this.lblConto = new System.Windows.Forms.Label();
        this.pnlOp = new System.Windows.Forms.Panel();
        this.btnConti = new System.Windows.Forms.Button();
        this.btnImpostazionePeriodo = new System.Windows.Forms.Button();
        this.statusStrip1 = new System.Windows.Forms.StatusStrip();
        this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
        this.lblProgress = new System.Windows.Forms.ToolStripStatusLabel();
        this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
        this.dgvRicette = new ZENTEFEN.WIN.ZENTEFENDataGridView();
        this.imgSaving = new System.Windows.Forms.ToolStripStatusLabel();
        this.btnExport = new System.Windows.Forms.Button();
        this.btnCerca = new System.Windows.Forms.Button();
        this.btnAnalizza = new System.Windows.Forms.Button();
        this.btnImporta = new System.Windows.Forms.Button();
        this.btnRicezione = new System.Windows.Forms.Button();
        this.btnRiepilogoInvii = new System.Windows.Forms.Button();
        this.btnInvia = new System.Windows.Forms.Button();
        this.btnSelect = new System.Windows.Forms.Button();
        this.btnScansione = new System.Windows.Forms.Button();
        this.btnExit = new System.Windows.Forms.Button();
        this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
        this.pnlMain.SuspendLayout();
        this.splitMain.Panel1.SuspendLayout();
        this.splitMain.Panel2.SuspendLayout();
        this.splitMain.SuspendLayout();
        this.pnlInfo.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.pnlOp.SuspendLayout();
        this.statusStrip1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvRicette)).BeginInit();
        this.SuspendLayout();
        // 
        // pnlMain
        // 
        this.pnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
              | System.Windows.Forms.AnchorStyles.Left)
              | System.Windows.Forms.AnchorStyles.Right)));
        this.pnlMain.Controls.Add(this.splitMain);
        this.pnlMain.Controls.Add(this.pnlInfo);
        this.pnlMain.Location = new System.Drawing.Point(111, 2);
        this.pnlMain.Name = "pnlMain";
        this.pnlMain.Size = new System.Drawing.Size(680, 566);
        this.pnlMain.TabIndex = 21;
        // 
        // splitMain
        // 
        this.splitMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
              | System.Windows.Forms.AnchorStyles.Left)
              | System.Windows.Forms.AnchorStyles.Right)));
        this.splitMain.Location = new System.Drawing.Point(2, 2);
        this.splitMain.Name = "splitMain";
        // 
        // splitMain.Panel1
        // 
        this.splitMain.Panel1.Controls.Add(this.lstMazz);
        this.splitMain.Panel1MinSize = 0;
        // 
        // splitMain.Panel2
        // 
        this.splitMain.Panel2.Controls.Add(this.dgvRicette);
        this.splitMain.Size = new System.Drawing.Size(674, 472);
        this.splitMain.SplitterDistance = 101;
        this.splitMain.TabIndex = 43;
        // 
        // lstMazz
        // 
        this.lstMazz.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lstMazz.HideSelection = false;
        this.lstMazz.LargeImageList = this.imageList1;
        this.lstMazz.Location = new System.Drawing.Point(0, 0);
        this.lstMazz.MultiSelect = false;
        this.lstMazz.Name = "lstMazz";
        this.lstMazz.ShowGroups = false;
        this.lstMazz.Size = new System.Drawing.Size(101, 472);
        this.lstMazz.SmallImageList = this.imageList1;
        this.lstMazz.TabIndex = 41;
        this.lstMazz.UseCompatibleStateImageBehavior = false;
        this.lstMazz.Activation = System.Windows.Forms.ItemActivation.OneClick;
        this.lstMazz.SelectedIndexChanged += new System.EventHandler(this.lstMazz_SelectedIndexChanged);
        // 
        // imageList1
        // 
        this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
        this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
        this.imageList1.Images.SetKeyName(0, "20060124-ricetta.jpg");
        // 
        // pnlInfo
        // 
        this.pnlInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
              | System.Windows.Forms.AnchorStyles.Right)));
        this.pnlInfo.Controls.Add(this.groupBox2);
        this.pnlInfo.Location = new System.Drawing.Point(3, 477);
        this.pnlInfo.Name = "pnlInfo";
        this.pnlInfo.Size = new System.Drawing.Size(673, 59);
        this.pnlInfo.TabIndex = 20;
        // 
        // groupBox2
        // 
        this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
              | System.Windows.Forms.AnchorStyles.Right)));
        this.groupBox2.Controls.Add(this.lblPeriodo);
        this.groupBox2.Controls.Add(this.lblConto);
        this.groupBox2.Location = new System.Drawing.Point(3, 3);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(667, 51);
        this.groupBox2.TabIndex = 25;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Ricette correnti";
        // 
        // lblPeriodo
        // 
        this.lblPeriodo.AutoSize = true;
        this.lblPeriodo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblPeriodo.Location = new System.Drawing.Point(15, 20);
        this.lblPeriodo.Name = "lblPeriodo";
        this.lblPeriodo.Size = new System.Drawing.Size(117, 20);
        this.lblPeriodo.TabIndex = 12;
        this.lblPeriodo.Text = "Dicembre 2007";
        // 
        // lblConto
        // 
        this.lblConto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
              | System.Windows.Forms.AnchorStyles.Right)));
        this.lblConto.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lblConto.Location = new System.Drawing.Point(170, 20);
        this.lblConto.Name = "lblConto";
        this.lblConto.Size = new System.Drawing.Size(491, 20);
        this.lblConto.TabIndex = 11;
        this.lblConto.Text = "1";
        this.lblConto.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        // 
        // pnlOp
        // 
        this.pnlOp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
              | System.Windows.Forms.AnchorStyles.Left)));
        this.pnlOp.Controls.Add(this.btnExport);
        this.pnlOp.Controls.Add(this.btnCerca);
        this.pnlOp.Controls.Add(this.btnAnalizza);
        this.pnlOp.Controls.Add(this.btnImporta);
        this.pnlOp.Controls.Add(this.btnRicezione);
        this.pnlOp.Controls.Add(this.btnRiepilogoInvii);
        this.pnlOp.Controls.Add(this.btnConti);
        this.pnlOp.Controls.Add(this.btnInvia);
        this.pnlOp.Controls.Add(this.btnImpostazionePeriodo);
        this.pnlOp.Controls.Add(this.btnSelect);
        this.pnlOp.Controls.Add(this.btnScansione);
        this.pnlOp.Controls.Add(this.btnExit);
        this.pnlOp.Location = new System.Drawing.Point(1, 2);
        this.pnlOp.Name = "pnlOp";
        this.pnlOp.Size = new System.Drawing.Size(104, 539);
        this.pnlOp.TabIndex = 20;
        // 
        // btnConti
        // 
        this.btnConti.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnConti.Location = new System.Drawing.Point(9, 402);
        this.btnConti.Name = "btnConti";
        this.btnConti.Size = new System.Drawing.Size(90, 37);
        this.btnConti.TabIndex = 41;
        this.btnConti.Text = "Impostazione Conti";
        this.btnConti.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnConti.UseVisualStyleBackColor = true;
        this.btnConti.Click += new System.EventHandler(this.btnConti_Click);
        // 
        // btnImpostazionePeriodo
        // 
        this.btnImpostazionePeriodo.Location = new System.Drawing.Point(10, 12);
        this.btnImpostazionePeriodo.Name = "btnImpostazionePeriodo";
        this.btnImpostazionePeriodo.Size = new System.Drawing.Size(90, 37);
        this.btnImpostazionePeriodo.TabIndex = 38;
        this.btnImpostazionePeriodo.Text = "Impostazione Periodo";
        this.btnImpostazionePeriodo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnImpostazionePeriodo.UseVisualStyleBackColor = true;
        this.btnImpostazionePeriodo.Click += new System.EventHandler(this.btnImpostazionePeriodo_Click);
        // 
        // statusStrip1
        // 
        this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.lblProgress,
            this.imgSaving});
        this.statusStrip1.Location = new System.Drawing.Point(0, 544);
        this.statusStrip1.Name = "statusStrip1";
        this.statusStrip1.Size = new System.Drawing.Size(792, 22);
        this.statusStrip1.TabIndex = 22;
        this.statusStrip1.Text = "statusStrip1";
        // 
        // toolStripProgressBar1
        // 
        this.toolStripProgressBar1.Name = "toolStripProgressBar1";
        this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
        this.toolStripProgressBar1.Visible = false;
        // 
        // lblProgress
        // 
        this.lblProgress.Name = "lblProgress";
        this.lblProgress.Size = new System.Drawing.Size(27, 17);
        this.lblProgress.Text = "Info";
        this.lblProgress.Visible = false;

        // dgvRicette
        // 
        this.dgvRicette.AllowUserToAddRows = false;
        this.dgvRicette.AllowUserToDeleteRows = false;
        this.dgvRicette.AllowUserToOrderColumns = true;
        this.dgvRicette.AllowUserToResizeRows = false;
        this.dgvRicette.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dgvRicette.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dgvRicette.Location = new System.Drawing.Point(0, 0);
        this.dgvRicette.Name = "dgvRicette";
        this.dgvRicette.ReadOnly = true;
        this.dgvRicette.RowHeadersVisible = false;
        this.dgvRicette.Size = new System.Drawing.Size(569, 472);
        this.dgvRicette.TabIndex = 43;
        this.dgvRicette.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvRicette_CellClick);
        this.dgvRicette.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRicette_CellMouseLeave);
        this.dgvRicette.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRicette_CellMouseEnter);
        // 
        // imgSaving
        // 
        this.imgSaving.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.imgSaving.Image = global::SolleFen.Properties.Resources.DOWNLOAD_00;
        this.imgSaving.Name = "imgSaving";
        this.imgSaving.Size = new System.Drawing.Size(16, 17);
        this.imgSaving.Visible = false;
        // 
        // btnExport
        // 
        this.btnExport.Image = global::SolleFen.Properties.Resources.compile;
        this.btnExport.Location = new System.Drawing.Point(10, 270);
        this.btnExport.Name = "btnExport";
        this.btnExport.Size = new System.Drawing.Size(90, 37);
        this.btnExport.TabIndex = 47;
        this.btnExport.Text = "Esporta";
        this.btnExport.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnExport.UseVisualStyleBackColor = true;
        this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
        // 
        // btnCerca
        // 
        this.btnCerca.Image = global::SolleFen.Properties.Resources.search1;
        this.btnCerca.Location = new System.Drawing.Point(9, 356);
        this.btnCerca.Name = "btnCerca";
        this.btnCerca.Size = new System.Drawing.Size(90, 37);
        this.btnCerca.TabIndex = 46;
        this.btnCerca.Text = "Cerca";
        this.btnCerca.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnCerca.UseVisualStyleBackColor = true;
        this.btnCerca.Click += new System.EventHandler(this.btnCerca_Click);
        // 
        // btnAnalizza
        // 
        this.btnAnalizza.Image = global::SolleFen.Properties.Resources.execute;
        this.btnAnalizza.Location = new System.Drawing.Point(9, 313);
        this.btnAnalizza.Name = "btnAnalizza";
        this.btnAnalizza.Size = new System.Drawing.Size(90, 37);
        this.btnAnalizza.TabIndex = 45;
        this.btnAnalizza.Text = "Analizza";
        this.btnAnalizza.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnAnalizza.UseVisualStyleBackColor = true;
        this.btnAnalizza.Click += new System.EventHandler(this.btnAnalizza_Click);
        // 
        // btnImporta
        // 
        this.btnImporta.Image = global::SolleFen.Properties.Resources.copypl1;
        this.btnImporta.Location = new System.Drawing.Point(9, 227);
        this.btnImporta.Name = "btnImporta";
        this.btnImporta.Size = new System.Drawing.Size(90, 37);
        this.btnImporta.TabIndex = 44;
        this.btnImporta.Text = "Importa";
        this.btnImporta.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnImporta.UseVisualStyleBackColor = true;
        this.btnImporta.Click += new System.EventHandler(this.btnImporta_Click);
        // 
        // btnRicezione
        // 
        this.btnRicezione.Enabled = false;
        this.btnRicezione.Image = global::SolleFen.Properties.Resources.filldo1;
        this.btnRicezione.Location = new System.Drawing.Point(9, 184);
        this.btnRicezione.Name = "btnRicezione";
        this.btnRicezione.Size = new System.Drawing.Size(90, 37);
        this.btnRicezione.TabIndex = 43;
        this.btnRicezione.Text = "Ricezione";
        this.btnRicezione.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnRicezione.UseVisualStyleBackColor = true;

        // 
        // btnRiepilogoInvii
        // 
        this.btnRiepilogoInvii.Enabled = false;
        this.btnRiepilogoInvii.Image = global::SolleFen.Properties.Resources.addres1;
        this.btnRiepilogoInvii.Location = new System.Drawing.Point(9, 141);
        this.btnRiepilogoInvii.Name = "btnRiepilogoInvii";
        this.btnRiepilogoInvii.Size = new System.Drawing.Size(90, 37);
        this.btnRiepilogoInvii.TabIndex = 42;
        this.btnRiepilogoInvii.Text = "Riepilogo invii";
        this.btnRiepilogoInvii.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnRiepilogoInvii.UseVisualStyleBackColor = true;

        // 
        // btnInvia
        // 
        this.btnInvia.Enabled = false;
        this.btnInvia.Image = global::SolleFen.Properties.Resources.fillup;
        this.btnInvia.Location = new System.Drawing.Point(9, 98);
        this.btnInvia.Name = "btnInvia";
        this.btnInvia.Size = new System.Drawing.Size(90, 37);
        this.btnInvia.TabIndex = 40;
        this.btnInvia.Text = "Invio Ricette";
        this.btnInvia.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnInvia.UseVisualStyleBackColor = true;
        // 
        // btnSelect
        // 
        this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnSelect.Image")));
        this.btnSelect.Location = new System.Drawing.Point(9, 445);
        this.btnSelect.Name = "btnSelect";
        this.btnSelect.Size = new System.Drawing.Size(90, 37);
        this.btnSelect.TabIndex = 36;
        this.btnSelect.Text = "Impostazioni";
        this.btnSelect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnSelect.UseVisualStyleBackColor = true;
        this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
        // 
        // btnScansione
        // 
        this.btnScansione.Image = global::SolleFen.Properties.Resources.movie;
        this.btnScansione.Location = new System.Drawing.Point(10, 55);
        this.btnScansione.Name = "btnScansione";
        this.btnScansione.Size = new System.Drawing.Size(90, 37);
        this.btnScansione.TabIndex = 35;
        this.btnScansione.Text = "Scansione";
        this.btnScansione.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnScansione.UseVisualStyleBackColor = true;
        this.btnScansione.Click += new System.EventHandler(this.btnScansione_Click);
        // 
        // btnExit
        // 
        this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
        this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
        this.btnExit.Location = new System.Drawing.Point(9, 488);
        this.btnExit.Name = "btnExit";
        this.btnExit.Size = new System.Drawing.Size(90, 37);
        this.btnExit.TabIndex = 7;
        this.btnExit.Text = "Chiu&di";
        this.btnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
        this.btnExit.UseVisualStyleBackColor = true;
        this.btnExit.Click += new System.EventHandler(this.btnExit_Click);

        // 
        // dataGridViewImageColumn1
        // 
        this.dataGridViewImageColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.dataGridViewImageColumn1.HeaderText = "Rimuovi";
        this.dataGridViewImageColumn1.Image = global::SolleFen.Properties.Resources.delpage;
        this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
        this.dataGridViewImageColumn1.ReadOnly = true;
        // 
        // FormMain
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(792, 566);
        this.Controls.Add(this.statusStrip1);
        this.Controls.Add(this.pnlMain);
        this.Controls.Add(this.pnlOp);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.MinimumSize = new System.Drawing.Size(800, 600);
        this.Name = "FormMain";
        this.Text = "ZENTEFEN Ricette";
        this.Shown += new System.EventHandler(this.FormMain_Shown);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
        this.pnlMain.ResumeLayout(false);
        this.splitMain.Panel1.ResumeLayout(false);
        this.splitMain.Panel2.ResumeLayout(false);
        this.splitMain.ResumeLayout(false);
        this.pnlInfo.ResumeLayout(false);
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.pnlOp.ResumeLayout(false);
        this.statusStrip1.ResumeLayout(false);
        this.statusStrip1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgvRicette)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

      }
      #endregion
    }
}
