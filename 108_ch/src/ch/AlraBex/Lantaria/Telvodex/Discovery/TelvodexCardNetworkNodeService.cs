using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery
{
    public class TelvodexCardNetworkNodeService : NetworkNodeService
    {
        public virtual int? XnpVersion { get; private set; }

        public virtual int? CommandSetVersion { get; private set; }

        public const string XNP_VERSION_KEY = "xnpvers";
        public const string COMMAND_SET_VERSION_KEY = "cmdsetvers";

        protected override void OnAddingService(INetworkService service)
        {
            SetXnpVersion(service);
            SetCommandVersion(service);

            service.ParametersChanges += OnParametersChanges;
            service.EndPointsChanged += OnEndPointsChanged;
        }

        protected override void OnRemovingService(INetworkService service)
        {
            service.ParametersChanges -= OnParametersChanges;
            service.EndPointsChanged -= OnEndPointsChanged;
        }

        private void OnParametersChanges(INetworkService sender, Lantaria.EventArgs<string, string, string> args)
        {
            switch (args.Data)
            {
                case XNP_VERSION_KEY:
                    SetXnpVersion(sender);
                    break;
                case COMMAND_SET_VERSION_KEY:
                    SetCommandVersion(sender);
                    break;
            }
        }

        private void OnEndPointsChanged(INetworkService sender, System.EventArgs args)
        {
            SetXnpVersion(sender);
        }

        private void SetXnpVersion(INetworkService service)
        {
            if (service is BonjourService bService
                && bService.Parameters.TryGetValue(XNP_VERSION_KEY, out string value)
                && int.TryParse(value, out int version))
            {
                if (!XnpVersion.HasValue || XnpVersion.Value <= version)
                {
                    XnpVersion = version;
                }
            }
        }

        private void SetCommandVersion(INetworkService service)
        {
            if (service is BonjourService bService
                && bService.Parameters.TryGetValue(COMMAND_SET_VERSION_KEY, out string value)
                && int.TryParse(value, out int version))
            {
                if (!CommandSetVersion.HasValue || CommandSetVersion.Value <= version)
                {
                    CommandSetVersion = version;
                }
            }
        }
    }
}
