// Stand-in for Nevron UI WinForm tooltip: shows its content text on a control through a Windows Forms tooltip
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI
{
	[Flags]
	public enum AutoSizeMask
	{
		None = 0,
		Width = 1,
		Height = 2
	}
}

namespace Nevron.UI.WinForm.Controls
{
	public class NTooltipContent
	{
		public string Text { get; set; }

		public string ContentText { get; set; }

		public Image Image { get; set; }

		public AutoSizeMask AutoSizeMask { get; set; }

		public ContentAlignment ImageAlign { get; set; }

		public ContentAlignment TextAlign { get; set; }

		public bool TreatAsOneEntity { get; set; }
	}

	public class NTooltip : Component
	{
		private readonly ToolTip m_toolTip = new ToolTip();

		private Control m_control;

		public NTooltipContent Heading { get; } = new NTooltipContent();

		public NTooltipContent Content { get; } = new NTooltipContent();

		public int HideDelay { get; set; }

		public int ShowDelay
		{
			get
			{
				return m_toolTip.InitialDelay;
			}
			set
			{
				m_toolTip.InitialDelay = value;
			}
		}

		public bool Visible => m_control != null;

		public void SetTooltip(Control control)
		{
			RemoveTooltip();
			m_control = control;
			m_toolTip.ToolTipTitle = Heading.Text ?? string.Empty;
			m_toolTip.SetToolTip(control, Content.Text);
			m_toolTip.Show(Content.Text ?? string.Empty, control, 0, control.Height);
		}

		public void RemoveTooltip()
		{
			if (m_control != null)
			{
				m_toolTip.Hide(m_control);
				m_toolTip.SetToolTip(m_control, null);
				m_control = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_toolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
