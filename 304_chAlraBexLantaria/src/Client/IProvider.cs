using ch.AlraBex.Lantaria.Connectivity;

namespace ch.AlraBex.Lantaria.Client
{
	public interface IProvider
	{
		event EventHandler<EventArgs<ConnectedObjectConnectionState>> ConnectionStatusChanged;

		ConnectedObjectConnectionState ConnectionState { get; }

		Type ProviderType { get; }

		bool IsConnected { get; }
	}
}
