using System;
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Nodes
{
	public abstract class SystemManagerBaseNode : ISystemManagerNode
	{
		private readonly ISystemManagerNode m_parent;

		public ISystemManagerNode Parent => m_parent;

		public abstract string Text { get; }

		public virtual Image Icon => null;

		public virtual string ToolTip => null;

		public virtual bool IsHighlighted => false;

		public virtual IEnumerable<ISystemManagerNode> Children => GetChildren();

		public virtual IActionDescriptor[] AvailableActions => new IActionDescriptor[0];

		public virtual IPaneDescriptor[] DisplayablePanes => new IPaneDescriptor[0];

		public virtual SystemManagerNodeType Type => null;

		public event EventHandler<EventArgs<ISystemManagerNode>> ChildAdded;

		public event EventHandler<EventArgs<ISystemManagerNode>> ChildRemoved;

		public event EventHandler<EventArgs<ISystemManagerNode>> Updated;

		public event EventHandler<EventArgs<string>> TooltipTextChanged;

		public event EventHandler<EventArgs<ISystemManagerNode>> AvailableActionsChanged;

		public event EventHandler<EventArgs<ISystemManagerNode>> DisplayablePanesChanged;

		public event EventHandler<EventArgs<ISystemManagerNode>> PanesUpdated;

		protected SystemManagerBaseNode()
		{
		}

		protected SystemManagerBaseNode(ISystemManagerNode parent)
		{
			m_parent = parent;
		}

		protected virtual ISystemManagerNode[] GetChildren()
		{
			return new ISystemManagerNode[0];
		}

		protected void NotifyChildAdded(ISystemManagerNode child)
		{
			ChildAdded?.Invoke(this, new EventArgs<ISystemManagerNode>(child));
		}

		protected void NotifyChildRemoved(ISystemManagerNode child)
		{
			ChildRemoved?.Invoke(this, new EventArgs<ISystemManagerNode>(child));
		}

		protected void NotifyUpdated()
		{
			Updated?.Invoke(this, new EventArgs<ISystemManagerNode>(this));
		}

		protected void NotifyTooltipTextChanged(string text)
		{
			TooltipTextChanged?.Invoke(this, new EventArgs<string>(text));
		}

		protected void NotifyAvailableActionsChanged()
		{
			AvailableActionsChanged?.Invoke(this, new EventArgs<ISystemManagerNode>(this));
		}

		protected void NotifyDisplayablePanesChanged()
		{
			DisplayablePanesChanged?.Invoke(this, new EventArgs<ISystemManagerNode>(this));
		}

		public void NotifyPanesUpdated()
		{
			PanesUpdated?.Invoke(this, new EventArgs<ISystemManagerNode>(this));
		}
	}
}
