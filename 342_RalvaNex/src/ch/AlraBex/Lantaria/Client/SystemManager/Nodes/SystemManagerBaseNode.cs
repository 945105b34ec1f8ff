using System;
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Nodes
{
	public abstract class SystemManagerBaseNode : ISystemManagerNode
	{
		public abstract string Text { get; }

		public virtual Image Icon => null;

		public virtual string ToolTip => null;

		public virtual bool IsHighlighted => false;

		public virtual IEnumerable<ISystemManagerNode> Children => new ISystemManagerNode[0];

		public virtual IActionDescriptor[] AvailableActions => new IActionDescriptor[0];

		public virtual IPaneDescriptor[] DisplayablePanes => new IPaneDescriptor[0];

		public event EventHandler<EventArgs<ISystemManagerNode>> ChildAdded;

		public event EventHandler<EventArgs<ISystemManagerNode>> ChildRemoved;

		public event EventHandler<EventArgs<ISystemManagerNode>> Updated;

		public event EventHandler<EventArgs<string>> TooltipTextChanged;

		public event EventHandler<EventArgs<ISystemManagerNode>> AvailableActionsChanged;

		public event EventHandler<EventArgs<ISystemManagerNode>> DisplayablePanesChanged;

		public event EventHandler<EventArgs<ISystemManagerNode>> PanesUpdated;
	}
}
