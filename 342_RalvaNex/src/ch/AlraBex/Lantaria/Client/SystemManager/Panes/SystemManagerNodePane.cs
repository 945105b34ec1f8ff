using System;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Panes
{
	public abstract class SystemManagerNodePane : UserControl
	{
		public event EventHandler<EventArgs<ISystemManagerNode>> ConnectionLost;

		public virtual IPaneDescriptor PaneType => null;

		public virtual ISystemManagerNode[] SystemManagerNodes { get; set; }

		public virtual void UpdateContent()
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			OnControlLoaded();
		}

		protected virtual void OnControlLoaded()
		{
		}

		protected void FireConnectionLost(object sender, ISystemManagerNode node)
		{
			ConnectionLost?.Invoke(sender, new EventArgs<ISystemManagerNode>(node));
		}
	}
}
