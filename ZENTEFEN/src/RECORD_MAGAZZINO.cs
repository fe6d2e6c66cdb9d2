/*
 * Holds one 256-byte record in an explicit-layout struct and exposes each field through a typed
 * property that reads or writes that struct directly. Carica replaces the whole struct with bytes
 * converted by util.byte_to_struct, and Scarica hands the current struct to util.struct_to_byte,
 * so the usual order is load, read or edit properties, then dump. The text properties build their
 * value from the decimal text of single bytes, and the date properties keep whole seconds counted
 * from 1970-01-01 in a UInt32.
 */
using System;
using System.Runtime.InteropServices;

namespace ZENTEFEN
{
	public class RECORD_MAGAZZINO
	{
		/// <summary>
		/// Every field has a fixed byte offset, and Size pins the struct at 256 bytes, so moving or
		/// resizing a field shifts the byte position of everything that follows it.
		/// </summary>
		[StructLayout(LayoutKind.Explicit, CharSet = CharSet.Unicode, Size = 256)]
		private struct _magazzino
		{
			[FieldOffset(0)]
			internal byte _primario1;
			[FieldOffset(1)]
			internal byte _primario2;
			[FieldOffset(2)]
			internal byte _primario3;
			[FieldOffset(3)]
			internal byte _primario4;
			[FieldOffset(4)]
			internal byte _primario5;
			[FieldOffset(5)]
			internal byte _primario6;
			/// <summary>
			/// Two bytes at offset 6 bring the next Int32 to offset 8, right after the six single
			/// bytes at 0 to 5.
			/// </summary>
			[FieldOffset(6)]
			internal Int16 _poslinea;
			[FieldOffset(8)]
			internal Int32 _giacenza;
			[FieldOffset(12)]
			internal Int32 _minsan;
			[FieldOffset(16)]
			internal UInt32 _dtcarica;
			[FieldOffset(20)]
			internal UInt32 _dtvend;
			[FieldOffset(24)]
			internal UInt32 _dtacq;
			[FieldOffset(28)]
			internal Int32 _ultquan;
			[FieldOffset(32)]
			internal float _ultsconto;
			[FieldOffset(36)]
			internal Int16 _ultforn;
			[FieldOffset(38)]
			internal Int16 _fornitore;
			[FieldOffset(40)]
			internal Int16 _giorstat_l;
			[FieldOffset(42)]
			internal Int16 _giorstat_b;
			/// <summary>
			/// The three doubles sit back to back at 44, 52 and 60, which is only four-byte
			/// aligned, and vendgior follows at 68.
			/// </summary>
			[FieldOffset(44)]
			internal double _coeff_l;
			[FieldOffset(52)]
			internal double _coeff_b;
			[FieldOffset(60)]
			internal double _rotazione;
			[FieldOffset(68)]
			internal Int32 _vendgior;
			[FieldOffset(72)]
			internal Int16 _unive;
			[FieldOffset(74)]
			internal Int16 _riordino;
			[FieldOffset(76)]
			internal Int16 _giormin;
			[FieldOffset(78)]
			internal Int16 _giormax;
			[FieldOffset(80)]
			internal Int16 _quanmin;
			[FieldOffset(82)]
			internal Int16 _quanmax;
			[FieldOffset(84)]
			internal Int16 _posscorta;
			[FieldOffset(86)]
			internal Int16 _giacbanco;
			[FieldOffset(88)]
			internal Int16 _capbanco;
			[FieldOffset(90)]
			internal Int16 _minbanco;
			[FieldOffset(92)]
			internal Int32 _pezzi_vend;
			[FieldOffset(96)]
			internal Int32 _pezzi_acq;
			[FieldOffset(100)]
			internal double _valore_vend;
			[FieldOffset(108)]
			internal double _valore_acq;
			[FieldOffset(116)]
			internal double _valore_vend_netto;
			/// <summary>
			/// The four one-byte fields fill offsets 124 to 127, so ultnetto starts at 128.
			/// </summary>
			[FieldOffset(124)]
			internal byte _ultscadenza_mese;
			[FieldOffset(125)]
			internal byte _ultscadenza_anno;
			[FieldOffset(126)]
			internal byte _vend_scadenza_mese;
			[FieldOffset(127)]
			internal byte _vend_scadenza_anno;
			[FieldOffset(128)]
			internal double _ultnetto;
			[FieldOffset(136)]
			internal double _ultnetto_ditta;
			[FieldOffset(144)]
			internal float _ultsconto_ditta;
			[FieldOffset(148)]
			internal byte _ultditta1;
			[FieldOffset(149)]
			internal byte _ultditta2;
			[FieldOffset(150)]
			internal byte _ultditta3;
			[FieldOffset(151)]
			internal byte _ultditta4;
			[FieldOffset(152)]
			internal Int32 _pezzi_off;
			[FieldOffset(156)]
			internal Int32 _ritiri;
			/// <summary>
			/// Bytes 164 to 167 belong to no declared field, because filler begins at 168.
			/// </summary>
			[FieldOffset(160)]
			internal byte _espositore1;
			[FieldOffset(161)]
			internal byte _espositore2;
			[FieldOffset(162)]
			internal byte _espositore3;
			[FieldOffset(163)]
			internal byte _espositore4;
			/// <summary>
			/// The 88 bytes from offset 168 end at exactly 256, matching Size.
			/// </summary>
			[FieldOffset(168), MarshalAs(UnmanagedType.ByValArray, SizeConst = 88)]
			byte[] filler;
		}

		/// <summary>
		/// Until Carica runs, this is the default struct: every number is zero, filler is null, and
		/// the dates read as 1970-01-01.
		/// </summary>
		private _magazzino m;

		public string primario
		{
			// Each byte adds its decimal digits, so bytes 1,0,2,3,4,5 give "102345", while a byte
			// of 12 adds two characters.
			get { return m._primario1.ToString() + m._primario2.ToString() + m._primario3.ToString() + m._primario4.ToString() + m._primario5.ToString() + m._primario6.ToString(); }
			// The setter takes the first six characters one at a time and ignores the rest. A
			// shorter string makes Substring throw ArgumentOutOfRangeException before every byte
			// is set.
			set
			{
				util.string_to_byte(value.Substring(0, 1), ref m._primario1);
				util.string_to_byte(value.Substring(1, 1), ref m._primario2);
				util.string_to_byte(value.Substring(2, 1), ref m._primario3);
				util.string_to_byte(value.Substring(3, 1), ref m._primario4);
				util.string_to_byte(value.Substring(4, 1), ref m._primario5);
				util.string_to_byte(value.Substring(5, 1), ref m._primario6);
			}
		}
		public Int16 poslinea { get { return m._poslinea; } set { m._poslinea = value; } }
		public Int32 giacenza { get { return m._giacenza; } set { m._giacenza = value; } }
		public Int32 minsan { get { return m._minsan; } set { m._minsan = value; } }
		/// <summary>
		/// The getter adds the stored seconds to midnight 1970-01-01. The setter subtracts that
		/// same instant and truncates, so 1970-01-02 00:00:30.7 is stored as 86430. A UInt32
		/// reaches only into the year 2106.
		/// </summary>
		public DateTime dtcarica { get { DateTime c = new DateTime(1970, 1, 1, 0, 0, 0, 0); return c.AddSeconds(m._dtcarica); } set { TimeSpan s = value - new DateTime(1970, 1, 1); m._dtcarica = (UInt32)s.TotalSeconds; } }
		/// <summary>
		/// Uses the same seconds-from-1970 encoding as dtcarica.
		/// </summary>
		public DateTime dtvend { get { DateTime c = new DateTime(1970, 1, 1, 0, 0, 0, 0); return c.AddSeconds(m._dtvend); } set { TimeSpan s = value - new DateTime(1970, 1, 1); m._dtvend = (UInt32)s.TotalSeconds; } }
		public DateTime dtacq { get { DateTime c = new DateTime(1970, 1, 1, 0, 0, 0, 0); return c.AddSeconds(m._dtacq); } set { TimeSpan s = value - new DateTime(1970, 1, 1); m._dtacq = (UInt32)s.TotalSeconds; } }
		public Int32 ultquan { get { return m._ultquan; } set { m._ultquan = value; } }
		public float ultsconto { get { return m._ultsconto; } set { m._ultsconto = value; } }
		public Int16 ultforn { get { return m._ultforn; } set { m._ultforn = value; } }
		public Int16 fornitore { get { return m._fornitore; } set { m._fornitore = value; } }
		public Int16 giorstat_l { get { return m._giorstat_l; } set { m._giorstat_l = value; } }
		public Int16 giorstat_b { get { return m._giorstat_b; } set { m._giorstat_b = value; } }
		public double coeff_l { get { return m._coeff_l; } set { m._coeff_l = value; } }
		public double coeff_b { get { return m._coeff_b; } set { m._coeff_b = value; } }
		public double rotazione { get { return m._rotazione; } set { m._rotazione = value; } }
		public Int32 vendgior { get { return m._vendgior; } set { m._vendgior = value; } }
		public Int16 unive { get { return m._unive; } set { m._unive = value; } }
		public Int16 riordino { get { return m._riordino; } set { m._riordino = value; } }
		public Int16 giormin { get { return m._giormin; } set { m._giormin = value; } }
		public Int16 giormax { get { return m._giormax; } set { m._giormax = value; } }
		public Int16 quanmin { get { return m._quanmin; } set { m._quanmin = value; } }
		public Int16 quanmax { get { return m._quanmax; } set { m._quanmax = value; } }
		public Int16 posscorta { get { return m._posscorta; } set { m._posscorta = value; } }
		public Int16 giacbanco { get { return m._giacbanco; } set { m._giacbanco = value; } }
		public Int16 capbanco { get { return m._capbanco; } set { m._capbanco = value; } }
		public Int16 minbanco { get { return m._minbanco; } set { m._minbanco = value; } }
		public Int32 pezzi_vend { get { return m._pezzi_vend; } set { m._pezzi_vend = value; } }
		public Int32 pezzi_acq { get { return m._pezzi_acq; } set { m._pezzi_acq = value; } }
		public double valore_vend { get { return m._valore_vend; } set { m._valore_vend = value; } }
		public double valore_acq { get { return m._valore_acq; } set { m._valore_acq = value; } }
		public double valore_vend_netto { get { return m._valore_vend_netto; } set { m._valore_vend_netto = value; } }
		/// <summary>
		/// Month and year each take one raw byte, with no range check in either direction.
		/// </summary>
		public byte ultscadenza_mese { get { return m._ultscadenza_mese; } set { m._ultscadenza_mese = value; } }
		public byte ultscadenza_anno { get { return m._ultscadenza_anno; } set { m._ultscadenza_anno = value; } }
		public byte vend_scadenza_mese { get { return m._vend_scadenza_mese; } set { m._vend_scadenza_mese = value; } }
		public byte vend_scadenza_anno { get { return m._vend_scadenza_anno; } set { m._vend_scadenza_anno = value; } }
		public double ultnetto { get { return m._ultnetto; } set { m._ultnetto = value; } }
		public double ultnetto_ditta { get { return m._ultnetto_ditta; } set { m._ultnetto_ditta = value; } }
		public float ultsconto_ditta { get { return m._ultsconto_ditta; } set { m._ultsconto_ditta = value; } }
		public string ultditta
		{
			// Builds the same digit concatenation as primario, but from four bytes.
			get { return m._ultditta1.ToString() + m._ultditta2.ToString() + m._ultditta3.ToString() + m._ultditta4.ToString(); }
			// Needs at least four characters, and reads exactly the first four.
			set
			{
				util.string_to_byte(value.Substring(0, 1), ref m._ultditta1);
				util.string_to_byte(value.Substring(1, 1), ref m._ultditta2);
				util.string_to_byte(value.Substring(2, 1), ref m._ultditta3);
				util.string_to_byte(value.Substring(3, 1), ref m._ultditta4);
			}
		}
		public Int32 pezzi_off { get { return m._pezzi_off; } set { m._pezzi_off = value; } }
		public Int32 ritiri { get { return m._ritiri; } set { m._ritiri = value; } }
		public string espositore
		{
			// Same four-byte digit concatenation and one-character-per-byte setter as ultditta.
			get { return m._espositore1.ToString() + m._espositore2.ToString() + m._espositore3.ToString() + m._espositore4.ToString(); }
			set
			{
				util.string_to_byte(value.Substring(0, 1), ref m._espositore1);
				util.string_to_byte(value.Substring(1, 1), ref m._espositore2);
				util.string_to_byte(value.Substring(2, 1), ref m._espositore3);
				util.string_to_byte(value.Substring(3, 1), ref m._espositore4);
			}
		}

		/// <summary>
		/// These fields lie outside the struct, so neither Carica nor Scarica touches them, and
		/// they hold only what callers assign.
		/// </summary>
		public bool aperto;
		public int totale_record;
		public int numero_record;

		/// <summary>
		/// Overwrites every struct field at once, so earlier property edits that were not dumped
		/// with Scarica are lost.
		/// </summary>
		public void Carica(byte[] dati_ricevuti)
		{
			m = (_magazzino)util.byte_to_struct(dati_ricevuti, typeof(_magazzino));
		}
		/// <summary>
		/// Returns the bytes of the current struct, including any edits made through the properties
		/// since Carica.
		/// </summary>
		public byte[] Scarica()
		{
			return util.struct_to_byte(m);
		}
	} // class RECORD_MAGAZZINO
}
