using ch.AlraBex.Lantaria.Communication.Client;

namespace ch.AlraBex.Lantaria.Communication.Declarations
{
	public interface IServiceProxy : IService, IDisposable
	{
		event EventHandler<EventArgs> ConnectionStatusChanged;

		void NotifyConnectionRecovered();

		void NotifyConnectionLost();

		void HandleConnectionInfoChange(ServiceConnection serviceConnection);
	}
}
