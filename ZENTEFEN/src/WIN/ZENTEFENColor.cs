using System.Drawing;

namespace ZENTEFEN.WIN
{
	/// <summary>
	/// The colours of a named theme; a name it does not know gives the default colours.
	/// </summary>
	public class ZENTEFENColor
	{
		public Color Sfondo = SystemColors.Control;
		public Color Testo = SystemColors.ControlText;

		public ZENTEFENColor(string tema)
		{
			if (tema == "ZENTEFEN Classico")
			{
				Sfondo = Color.AliceBlue;
				Testo = Color.Navy;
			}
		}
	}
}
