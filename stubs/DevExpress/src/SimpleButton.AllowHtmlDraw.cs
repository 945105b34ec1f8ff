// Stand-in for DevExpress.XtraEditors: whether a simple button reads its text as markup
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
	public partial class SimpleButton
	{
		public DefaultBoolean AllowHtmlDraw { get; set; } = DefaultBoolean.Default;
	}
}
