using System;
using System.Runtime.InteropServices;

namespace ZENTEFEN
{
	public static class util
	{
		/// <summary>
		/// Base-32 alphabet of the pharmacodes read from Code 39: digits and consonants.
		/// </summary>
		private const string alfabetoMinsan = "0123456789BCDFGHJKLMNPQRSTUVWXYZ";

		/// <summary>
		/// Reads the struct of type t from the raw bytes, in its marshalled layout.
		/// </summary>
		public static object byte_to_struct(byte[] dati, Type t)
		{
			GCHandle h = GCHandle.Alloc(dati, GCHandleType.Pinned);
			try
			{
				return Marshal.PtrToStructure(h.AddrOfPinnedObject(), t);
			}
			finally
			{
				h.Free();
			}
		}

		/// <summary>
		/// The reverse of byte_to_struct: the Marshal.SizeOf bytes of the struct.
		/// </summary>
		public static byte[] struct_to_byte(object s)
		{
			byte[] dati = new byte[Marshal.SizeOf(s)];
			GCHandle h = GCHandle.Alloc(dati, GCHandleType.Pinned);
			try
			{
				Marshal.StructureToPtr(s, h.AddrOfPinnedObject(), false);
			}
			finally
			{
				h.Free();
			}
			return dati;
		}

		/// <summary>
		/// One character, one digit: "7" becomes the byte 7.
		/// </summary>
		public static void string_to_byte(string s, ref byte b)
		{
			b = Convert.ToByte(s);
		}

		/// <summary>
		/// A pharmacode as read from its Code 39 barcode: six base-32 symbols, most significant
		/// first, turned into its 9-digit decimal code. Characters outside the alphabet (the
		/// trailing star) are skipped: "0CSSBG*" gives "012345678".
		/// </summary>
		public static string Minsan10(string codice)
		{
			int valore = 0;
			int simboli = 0;
			foreach (char c in codice)
			{
				int cifra = alfabetoMinsan.IndexOf(c);
				if (cifra >= 0 && simboli < 6)
				{
					valore = valore * 32 + cifra;
					simboli++;
				}
			}
			return valore.ToString("000000000");
		}
	}
}
