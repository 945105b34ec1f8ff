// Stand-in for DevExpress XtraBars docking: dock panels on the edges of a form or floating in their own window, and the manager that keeps the active one
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
	public enum DockingStyle
	{
		Float,
		Top,
		Bottom,
		Left,
		Right,
		Fill
	}

	public delegate void ActivePanelChangedEventHandler(object sender, ActivePanelChangedEventArgs e);

	public class ActivePanelChangedEventArgs : EventArgs
	{
		public ActivePanelChangedEventArgs(DockPanel panel, DockPanel oldPanel)
		{
			Panel = panel;
			OldPanel = oldPanel;
		}

		public DockPanel Panel { get; }

		public DockPanel OldPanel { get; }
	}

	public partial class DockPanel : Panel
	{
		private DockingStyle m_dock = DockingStyle.Left;
		private Form m_floatForm;
		private Control m_dockParent;

		public DockManager DockManager { get; internal set; }

		public DockPanel ActiveChild { get; set; }

		public new DockingStyle Dock
		{
			get { return m_dock; }
			set { DockTo(value); }
		}

		public void MakeFloat()
		{
			DockTo(DockingStyle.Float);
		}

		public void DockTo(DockingStyle style)
		{
			if (style == DockingStyle.Float)
			{
				if (m_dock == DockingStyle.Float)
				{
					return;
				}
				m_dockParent = Parent;
				Size size = Size;
				m_floatForm = new Form { Text = Text, FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false, ClientSize = size };
				m_dock = style;
				base.Dock = DockStyle.Fill;
				m_floatForm.Controls.Add(this);
				m_floatForm.Show(m_dockParent?.FindForm());
				return;
			}
			Control target = m_dockParent ?? DockManager?.Form ?? Parent;
			m_dock = style;
			if (m_floatForm != null)
			{
				Form floatForm = m_floatForm;
				m_floatForm = null;
				floatForm.Controls.Remove(this);
				floatForm.Dispose();
			}
			if (target != null && Parent != target)
			{
				target.Controls.Add(this);
			}
			switch (style)
			{
			case DockingStyle.Top:
				base.Dock = DockStyle.Top;
				break;
			case DockingStyle.Bottom:
				base.Dock = DockStyle.Bottom;
				break;
			case DockingStyle.Left:
				base.Dock = DockStyle.Left;
				break;
			case DockingStyle.Right:
				base.Dock = DockStyle.Right;
				break;
			default:
				base.Dock = DockStyle.Fill;
				break;
			}
		}

		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			DockManager?.SetActivePanel(this);
		}
	}

	public partial class DockManager : Component
	{
		private readonly List<DockPanel> m_panels = new List<DockPanel>();
		private DockPanel m_activePanel;
		private int m_updateCount;

		public event ActivePanelChangedEventHandler ActivePanelChanged;

		public Control Form { get; set; }

		public IEnumerable<DockPanel> Panels => m_panels;

		public DockPanel ActivePanel
		{
			get { return m_activePanel; }
			set { SetActivePanel(value); }
		}

		public bool IsUpdateLocked => m_updateCount > 0;

		public void BeginUpdate()
		{
			m_updateCount++;
			Form?.SuspendLayout();
		}

		public void EndUpdate()
		{
			if (m_updateCount == 0)
			{
				return;
			}
			m_updateCount--;
			Form?.ResumeLayout(true);
		}

		internal void SetActivePanel(DockPanel panel)
		{
			if (m_activePanel == panel)
			{
				return;
			}
			DockPanel oldPanel = m_activePanel;
			m_activePanel = panel;
			ActivePanelChanged?.Invoke(this, new ActivePanelChangedEventArgs(panel, oldPanel));
		}

		public void SaveToStream(Stream stream)
		{
			StreamWriter writer = new StreamWriter(stream, Encoding.UTF8, 1024, true);
			foreach (DockPanel panel in m_panels)
			{
				writer.WriteLine(string.Join("|", panel.Name, (int)panel.Dock, panel.Visible, panel.Width, panel.Height));
			}
			writer.Flush();
		}

		public void RestoreFromStream(Stream stream)
		{
			using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, false, 1024, true))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					string[] parts = line.Split('|');
					if (parts.Length < 5)
					{
						continue;
					}
					DockPanel panel = m_panels.FirstOrDefault((DockPanel p) => p.Name == parts[0]);
					if (panel == null)
					{
						continue;
					}
					panel.DockTo((DockingStyle)int.Parse(parts[1]));
					panel.Visible = bool.Parse(parts[2]);
					panel.Width = int.Parse(parts[3]);
					panel.Height = int.Parse(parts[4]);
				}
			}
		}
	}
}
