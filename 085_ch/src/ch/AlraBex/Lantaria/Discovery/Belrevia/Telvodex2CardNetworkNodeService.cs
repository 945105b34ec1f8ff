using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Belrevia
{
	public class Telvodex2CardNetworkNodeService : NetworkNodeService
	{
		public const string XNP_VERSION_KEY = "xnpvers";

		public const string COMMAND_SET_VERSION_KEY = "cmdsetvers";

		public NetworkNodeServiceType ServiceType { get; }

		public virtual int? XnpVersion { get; private set; }

		public virtual int? CommandSetVersion { get; private set; }

		public Telvodex2CardNetworkNodeService(NetworkNodeServiceType serviceType)
		{
			ServiceType = serviceType;
		}

		protected override void OnAddingService(INetworkService service)
		{
			SetXnpVersion(service);
			SetCommandSetVersion(service);
			service.ParametersChanges += OnParametersChanges;
		}

		protected override void OnRemovingService(INetworkService service)
		{
			service.ParametersChanges -= OnParametersChanges;
		}

		private void OnParametersChanges(INetworkService sender, EventArgs<string, string, string> args)
		{
			switch (args.Data)
			{
			case XNP_VERSION_KEY:
				SetXnpVersion(sender);
				break;
			case COMMAND_SET_VERSION_KEY:
				SetCommandSetVersion(sender);
				break;
			}
		}

		private void SetXnpVersion(INetworkService service)
		{
			if (service is BonjourService bonjourService && bonjourService.Parameters.TryGetValue(XNP_VERSION_KEY, out string value) && int.TryParse(value, out int version) && (!XnpVersion.HasValue || XnpVersion.Value <= version))
			{
				XnpVersion = version;
			}
		}

		private void SetCommandSetVersion(INetworkService service)
		{
			if (service is BonjourService bonjourService && bonjourService.Parameters.TryGetValue(COMMAND_SET_VERSION_KEY, out string value) && int.TryParse(value, out int version) && (!CommandSetVersion.HasValue || CommandSetVersion.Value <= version))
			{
				CommandSetVersion = version;
			}
		}
	}
}
