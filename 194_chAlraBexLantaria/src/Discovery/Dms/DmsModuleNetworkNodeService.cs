using System;
using Lantaria.Discovery.Bonjour.Discover;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;


namespace ch.AlraBex.Lantaria.Discovery.Dms
{
    /// <summary>
    ///     <see cref="INetworkNodeService" /> specialized for a DMS Module.
    /// </summary>
    public class DmsModuleNetworkNodeService : NetworkNodeService
    {
        #region Methods

        /// <summary>
        ///     Reads the versions published by an added service and follows its parameter changes.
        /// </summary>
        /// <param name="service">
        ///     Service to add.
        /// </param>
        protected override void OnAddingService(INetworkService service)
        {
            SetXnpVersion(service);
            SetCommandVersion(service);
            // Unsubscribed in OnRemovingService, so a removed service no longer updates the
            // versions.
            service.ParametersChanges += OnParametersChanges;
        }

        /// <summary>
        ///     Stops following the parameter changes of a removed service.
        /// </summary>
        /// <param name="service">
        ///     Service to remove.
        /// </param>
        protected override void OnRemovingService(INetworkService service)
        {
            service.ParametersChanges -= OnParametersChanges;
        }

        #endregion

        private void OnParametersChanges(INetworkService sender, EventArgs<string, string, string> args)
        {
            // Only changes to the two version keys are acted on; every other parameter change is
            // ignored.
            switch (args.Data)
            {
                case XNP_VERSION_KEY:
                    SetXnpVersion(sender);
                    return;
                case COMMAND_SET_VERSION_KEY:
                    SetCommandVersion(sender);
                    return;
            }
        }

        private void SetXnpVersion(INetworkService service)
        {
            // Services that are not Bonjour, lack the key or publish a non-integer value leave the
            // version unchanged.
            if (service is BonjourService && ((BonjourService)service).Parameters.TryGetValue(XNP_VERSION_KEY, out var value) && int.TryParse(value, out var version))
            {
                // The version only ever rises: with versions 3 and 2 reported by two services, the
                // value stays 3, even after the service reporting 3 is removed.
                if (!XnpVersion.HasValue || XnpVersion.Value <= version)
                {
                    XnpVersion = version;
                }
            }
        }

        private void SetCommandVersion(INetworkService service)
        {
            if (service is BonjourService && ((BonjourService)service).Parameters.TryGetValue(COMMAND_SET_VERSION_KEY, out var value) && int.TryParse(value, out var version))
            {
                if (!CommandSetVersion.HasValue || CommandSetVersion.Value <= version)
                {
                    CommandSetVersion = version;
                }
            }
        }
        /// <summary>
        ///     Key to access the XNP version in the Bonjour node service properties.
        /// </summary>
        public const string XNP_VERSION_KEY = "xnpvers";
        /// <summary>
        ///     Key to access the configuration command version in the Bonjour node service properties.
        /// </summary>
        public const string COMMAND_SET_VERSION_KEY = "cmdsetvers";

        /// <summary>The XNP version supported by the device.</summary>
        public virtual int? XnpVersion { get; private set; }

        /// <summary>The configuration command set version supported by the device.</summary>
        public virtual int? CommandSetVersion { get; private set; }
    }
}
