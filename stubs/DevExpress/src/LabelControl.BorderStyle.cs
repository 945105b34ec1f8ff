// Stand-in for the UI suite's label border style: the suite's border styles set the Windows Forms label's border.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	public partial class LabelControl
	{
		private BorderStyles m_borderStyle;

		public new BorderStyles BorderStyle
		{
			get
			{
				return m_borderStyle;
			}
			set
			{
				m_borderStyle = value;
				base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None : (value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle);
			}
		}
	}
}
