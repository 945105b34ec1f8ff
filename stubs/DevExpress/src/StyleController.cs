// Stand-in for DevExpress.XtraEditors: the style controller that editors and labels name
namespace DevExpress.XtraEditors
{
	public interface IStyleController
	{
	}

	public partial class BaseEdit
	{
		public IStyleController StyleController { get; set; }
	}

	public partial class LabelControl
	{
		public IStyleController StyleController { get; set; }
	}
}
