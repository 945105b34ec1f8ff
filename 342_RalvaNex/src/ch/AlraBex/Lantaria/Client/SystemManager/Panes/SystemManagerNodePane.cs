using System;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Panes
{
	public abstract class SystemManagerNodePane : UserControl
	{
		public event EventHandler<EventArgs<ISystemManagerNode>> ConnectionLost;

		public abstract IPaneDescriptor PaneType { get; }

		public virtual ISystemManagerNode[] SystemManagerNodes { get; set; }

		public virtual void UpdateContent()
		{
		}
	}
}
