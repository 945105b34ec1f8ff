using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Providers
{
	public interface ISystemManagerRootNodeProvider : ISystemManagerNodeProvider, IEnumerable<ISystemManagerNode>
	{
		SystemManagerNodeCategory NodesCategory { get; }

		void ForceFullRefresh();

		event EventHandler<EventArgs<ISystemManagerNode>> ChildAdded;

		event EventHandler<EventArgs<ISystemManagerNode>> ChildRemoved;
	}
}
