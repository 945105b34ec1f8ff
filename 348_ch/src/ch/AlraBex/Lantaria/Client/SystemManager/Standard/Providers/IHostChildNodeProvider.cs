using System;
using ch.AlraBex.Lantaria.Client.SystemManager.Actions;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Providers
{
	public interface IHostChildNodeProvider : IDisposable
	{
		IActionDescriptor[] AvailableHostActions { get; }

		event EventHandler<IHostChildNodeProvider, EventArgs<ISystemManagerNode>> ChildAdded;

		event EventHandler<IHostChildNodeProvider, EventArgs<ISystemManagerNode>> ChildRemoved;

		void Initialize();
	}
}
