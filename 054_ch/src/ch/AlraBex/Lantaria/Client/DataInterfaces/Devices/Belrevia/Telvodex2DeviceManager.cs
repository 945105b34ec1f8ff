/*
 * Registers the Telvodex2 card device type with DeviceRegistry; Initialize in the loader calls it.
 * The type ties together the card node provider identifier, a display resource, the package id and
 * a delegate that creates a new node provider on each invocation.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.DevicesInfo;
using ch.AlraBex.Lantaria.Discovery.Belrevia;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    using Belrevia = Lantaria.Belrevia;

    internal class Telvodex2DeviceManager
    {
        #region Public Methods

        public void RegisterDeviceTypes()
        {
            DeviceRegistry.Register(Telvodex2Type);
        }

        #endregion Public Methods

        #region Internal Fields

        internal static readonly DeviceTypeInformation Telvodex2Type =
            new DeviceTypeInformation(Telvodex2CardNetworkNodeProvider.Identifier, Properties.Resources.DeviceConfigurer_NodeProviderType,
                Belrevia.Telvodex2GlobalProvider.PackageId, () => new Telvodex2CardNetworkNodeProvider());

        #endregion Internal Fields
    }
}
