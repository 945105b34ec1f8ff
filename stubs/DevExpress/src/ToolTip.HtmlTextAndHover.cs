// Stand-in for DevExpress.Utils: the per-control HTML text setting of the default tooltip controller and the hover setting of a tooltip controller
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public partial class DefaultToolTipController
	{
		private readonly Dictionary<Control, DefaultBoolean> m_allowHtmlText = new Dictionary<Control, DefaultBoolean>();

		public void SetAllowHtmlText(Control control, DefaultBoolean value)
		{
			m_allowHtmlText[control] = value;
		}
	}

	public partial class ToolTipController
	{
		public bool KeepWhileHovered { get; set; }
	}
}
