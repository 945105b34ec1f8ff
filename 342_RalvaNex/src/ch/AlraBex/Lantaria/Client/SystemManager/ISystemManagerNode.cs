using System;
using System.Collections.Generic;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;
using ch.AlraBex.Lantaria.Client.SystemManager.Panes;

namespace ch.AlraBex.Lantaria.Client.SystemManager
{
	public interface ISystemManagerNode
	{
		string Text { get; }

		Image Icon { get; }

		string ToolTip { get; }

		bool IsHighlighted { get; }

		IEnumerable<ISystemManagerNode> Children { get; }

		IActionDescriptor[] AvailableActions { get; }

		IPaneDescriptor[] DisplayablePanes { get; }

		event EventHandler<EventArgs<ISystemManagerNode>> ChildAdded;

		event EventHandler<EventArgs<ISystemManagerNode>> ChildRemoved;

		event EventHandler<EventArgs<ISystemManagerNode>> Updated;

		event EventHandler<EventArgs<string>> TooltipTextChanged;

		event EventHandler<EventArgs<ISystemManagerNode>> AvailableActionsChanged;

		event EventHandler<EventArgs<ISystemManagerNode>> DisplayablePanesChanged;

		event EventHandler<EventArgs<ISystemManagerNode>> PanesUpdated;
	}
}
