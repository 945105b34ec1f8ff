// Stand-in for Nevron UI docking zones and panels: the panels of the zones on either side of the document view are docked left or right on the dock manager's form
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Docking
{
	public enum DockState
	{
		Docked,
		Floating,
		Document,
		Closed,
		None
	}

	public enum DocumentStripButtons
	{
		None,
		Close
	}

	public class PanelEventArgs : EventArgs
	{
		public PanelEventArgs(NDockingPanel panel)
		{
			Panel = panel;
		}

		public NDockingPanel Panel { get; }
	}

	public delegate void PanelEventHandler(object sender, PanelEventArgs e);

	public partial class NDockingPanelPermissions
	{
		public bool AllowMaximize { get; set; } = true;
	}

	public partial class NDockingPanelSizeInfo
	{
		public Size PreferredSize { get; set; }
	}

	public class NDockingPanel : Panel
	{
		public event PanelEventHandler Closed;

		public string Key { get; set; }

		public DockState DockState { get; private set; } = DockState.Docked;

		public NDockingPanelPermissions Permissions { get; } = new NDockingPanelPermissions();

		public NDockingPanelSizeInfo SizeInfo { get; } = new NDockingPanelSizeInfo();

		public void Display()
		{
			DockState = DockState.Docked;
			Visible = true;
		}

		public new void Close()
		{
			DockState = DockState.Closed;
			Visible = false;
			Closed?.Invoke(this, new PanelEventArgs(this));
		}
	}

	public partial class NDockZone
	{
		private readonly List<object> m_children = new List<object>();

		internal NDockManager Manager { get; set; }

		internal DockStyle Side { get; set; } = DockStyle.Left;

		public string Name { get; set; }

		public Orientation Orientation { get; set; }

		public int Index { get; set; }

		public void AddChild(object child)
		{
			if (child is NDockZone zone)
			{
				zone.Manager = Manager;
				zone.Side = m_children.Contains(Manager?.DocumentManager.DocumentViewHost) ? DockStyle.Right : DockStyle.Left;
			}
			else if (child is NDockingPanel panel && Manager?.Form != null)
			{
				panel.Dock = Side;
				panel.Width = panel.SizeInfo.PreferredSize.Width > 0 ? panel.SizeInfo.PreferredSize.Width : panel.Width;
				Manager.Form.Controls.Add(panel);
			}
			m_children.Add(child);
		}
	}

	public class NDockingPanelHost : NDockZone
	{
	}

	public class NDockContainer
	{
		public NDockZone RootZone { get; }

		internal NDockContainer(NDockManager manager)
		{
			RootZone = new NDockZone
			{
				Manager = manager
			};
		}
	}
}
