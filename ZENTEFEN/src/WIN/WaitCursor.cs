using System;
using System.Windows.Forms;

namespace ZENTEFEN.WIN
{
	/// <summary>
	/// Shows the wait cursor until the current work is done and the message loop runs again.
	/// </summary>
	public static class WaitCursor
	{
		private static bool inAttesa;

		public static void Wait()
		{
			Cursor.Current = Cursors.WaitCursor;
			if (!inAttesa)
			{
				inAttesa = true;
				Application.Idle += Fine;
			}
		}

		private static void Fine(object sender, EventArgs e)
		{
			Application.Idle -= Fine;
			inAttesa = false;
			Cursor.Current = Cursors.Default;
		}
	}
}
