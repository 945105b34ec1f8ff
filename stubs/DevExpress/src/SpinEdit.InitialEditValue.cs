// Stand-in for DevExpress.XtraEditors: an editor's starting value, set while it is made without raising value change notifications
namespace DevExpress.XtraEditors
{
	public partial class BaseEdit
	{
		protected void SetInitialEditValue(object value)
		{
			m_editValue = value;
			OnEditValueSet(value);
		}
	}
}
