// Stands in for the icon options of the suite's forms: the icon is the form's own icon
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
	public class FormIconOptions
	{
		private readonly Form m_owner;

		public FormIconOptions(Form owner)
		{
			m_owner = owner;
		}

		public Icon Icon
		{
			get { return m_owner.Icon; }
			set { m_owner.Icon = value; }
		}
	}
}
