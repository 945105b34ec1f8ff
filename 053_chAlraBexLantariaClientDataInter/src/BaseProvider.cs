/*
 * Abstract base for device data-interface providers. It requires a non-null IDevicesDataInterface
 * and exposes it to subclasses. It reports a fixed connected state, so subclasses only have to
 * supply Dispose.
 */
using System;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Connectivity;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
	public abstract class BaseProvider : IProvider, IDisposable
	{
		protected BaseProvider(IDevicesDataInterface devicesDataInterface)
		{
			// Rejecting null here guarantees that DevicesDataInterface is set for every subclass.
			if (devicesDataInterface == null)
			{
				throw new ArgumentNullException(nameof(devicesDataInterface));
			}

			DevicesDataInterface = devicesDataInterface;
		}

		public abstract void Dispose();

		protected IDevicesDataInterface DevicesDataInterface { get; }

		public Type ProviderType { get; } = typeof(BaseProvider);

		public ConnectedObjectConnectionState ConnectionState => ConnectedObjectConnectionState.Connected;

		public bool IsConnected => true;

		public bool CheckConnection()
        {
            return true;
        }

		public event EventHandler<EventArgs<ConnectedObjectConnectionState>> ConnectionStatusChanged;
	}
}
