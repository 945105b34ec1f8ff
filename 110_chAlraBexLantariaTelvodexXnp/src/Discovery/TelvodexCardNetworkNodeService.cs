using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using System;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery
{
    /// <summary>
    /// A VM600 CPU network node service.
    /// </summary>
    public class TelvodexCardNetworkNodeService : NetworkNodeService
    {
        /// <summary>
        /// Gets the XNP version.
        /// </summary>
        /// <value>
        /// The XNP version.
        /// </value>
        public virtual int? XnpVersion { get; private set; }

        /// <summary>
        /// Gets the command version.
        /// </summary>
        /// <value>
        /// The command version.
        /// </value>
        public virtual int? CommandSetVersion { get; private set; }

        /// <summary>
        /// Announcement parameter key for the protocol version; it must match what the card
        /// announces.
        /// </summary>
        public const string XNP_VERSION_KEY = "xnpvers";
        public const string COMMAND_SET_VERSION_KEY = "cmdsetvers";

        /// <summary>
        /// Reads the versions before subscribing, so values already announced are taken at once and
        /// later changes through the events.
        /// </summary>
        protected override void OnAddingService(INetworkService service)
        {
            SetXnpVersion(service);
            SetCommandVersion(service);

            service.ParametersChanges += OnParametersChanges;
            service.EndPointsChanged += OnEndPointsChanged;
        }

        /// <summary>
        /// Unsubscribing keeps a removed service from updating this holder, though the versions it
        /// set stay.
        /// </summary>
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

        /// <summary>
        /// An endpoint change reads only the protocol version again; the command-set version
        /// updates only through its parameter event.
        /// </summary>
        private void OnEndPointsChanged(INetworkService sender, System.EventArgs args)
        {
            SetXnpVersion(sender);
        }

        /// <summary>
        /// The version only rises: with several services the highest announced value wins, so a
        /// card announcing 3 then 2 keeps 3. Missing or non-numeric values are ignored.
        /// </summary>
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

        /// <summary>
        /// Same rule as the protocol version: only a higher or equal parsed value replaces the
        /// stored one.
        /// </summary>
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
