// Stand-in for the UI suite's layout label and empty space items (DevExpress.XtraLayout): a label item shows its
// text in a Windows Forms label placed at its bounds; an empty space item only takes its place.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraLayout
{
	public partial class SimpleLabelItem : BaseLayoutItem
	{
		private readonly Label m_label = new Label { AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft };

		public new string Text
		{
			get { return m_label.Text; }
			set
			{
				m_label.Text = value;
				base.Text = value;
			}
		}

		public Size TextSize { get; set; }

		internal override void Arrange(Point offset)
		{
			LayoutControl owner = Owner;
			if (owner == null)
			{
				return;
			}
			if (m_label.Parent != owner)
			{
				owner.Controls.Add(m_label);
			}
			m_label.Visible = Visible;
			m_label.SetBounds(offset.X + Location.X, offset.Y + Location.Y, Size.Width, Size.Height);
		}
	}

	public class EmptySpaceItem : BaseLayoutItem
	{
		public bool AllowHotTrack { get; set; }

		public Size TextSize { get; set; }
	}
}
