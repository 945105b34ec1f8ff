using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public abstract partial class XmcCard : IXnpDevice
    {
        public PackageIdentifier PackageIdentifier => XmcGlobalProvider.PackageId;

        public Guid NetworkNodeIdentifier => XmcDeviceNetworkNodeProvider.Identifier;

        public bool CanBeConnected()
        {
            return ConnectionMode == ConnectionMode.HostNameOrIpAddress ? !string.IsNullOrWhiteSpace(HostNameOrAddress) : !string.IsNullOrWhiteSpace(SerialNumber);
        }

        IEnumerable<string> IConnectableDevice.GetUsedHostOrIpAddresses()
        {
            return GetUsedHostOrIpAddresses();
        }
    }
}
