// Stand-in for Nevron UI WinForm list view: a Windows Forms list view with the alternate row colour as a plain value
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	public class NListView : ListView
	{
		public Color AlternateRowColorBackColor { get; set; }
	}
}
