/*
 * Sets a PropertyGrid's name column width through reflection: it reads a string-table-named field
 * of the grid and, if that is not null, invokes a method on it with the width.
 */
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
	public static class PropertyGridExtensions
	{
		public static void SetPropertyNameColumnWidth(this PropertyGrid grid, int width)
		{
			object gridView = grid.GetFieldValue(StringTable.Get(8713));
			if (gridView != null)
			{
				gridView.RunMethod(StringTable.Get(9697), new object[] { width });
			}
		}
	}
}
