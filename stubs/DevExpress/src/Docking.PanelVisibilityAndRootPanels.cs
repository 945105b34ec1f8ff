// Stand-in for the UI suite's dock panel visibility, control container and root panels: a dock panel raises its
// visibility change when it is shown or hidden; root panels are registered with the dock manager and docked to its form.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
	public class VisibilityChangedEventArgs : EventArgs
	{
		public VisibilityChangedEventArgs(DockPanel panel)
		{
			Panel = panel;
		}

		public DockPanel Panel { get; }

		public DockVisibility Visibility => Panel.Visibility;
	}

	public delegate void VisibilityChangedEventHandler(object sender, VisibilityChangedEventArgs e);

	public partial class DockPanel
	{
		public event VisibilityChangedEventHandler VisibilityChanged;

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			VisibilityChanged?.Invoke(this, new VisibilityChangedEventArgs(this));
		}
	}

	public class DockPanelCollection : Collection<DockPanel>
	{
		private readonly Action<DockPanel> m_added;

		internal DockPanelCollection(Action<DockPanel> added)
		{
			m_added = added;
		}

		public void AddRange(DockPanel[] panels)
		{
			foreach (DockPanel panel in panels)
			{
				Add(panel);
			}
		}

		protected override void InsertItem(int index, DockPanel item)
		{
			base.InsertItem(index, item);
			m_added(item);
		}
	}

	public partial class DockManager
	{
		private DockPanelCollection m_rootPanels;

		public DockPanelCollection RootPanels => m_rootPanels ??= new DockPanelCollection(AddRootPanel);

		private void AddRootPanel(DockPanel panel)
		{
			panel.DockManager = this;
			if (!m_panels.Contains(panel))
			{
				m_panels.Add(panel);
			}
			if (Form != null)
			{
				panel.DockTo(panel.Dock);
			}
		}
	}
}
