/*
 * A DataGridView subclass that adds or overrides no members.
 */
using System.Windows.Forms;

namespace ZENTEFEN.WIN
{
	public class ZENTEFENDataGridView : DataGridView
	{
	}
}
