/*
 * Declares what a VM600 card sub data interface must add on top of DeviceSubDataInterface: reading
 * split configurations, the serialization and minimum schema versions used for readback, sending
 * commands and reading status. The constructor only forwards the connector configuration to the
 * base.
 */
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600;

public abstract class Vm600DeviceSubDataInterface : DeviceSubDataInterface
{
    protected Vm600DeviceSubDataInterface(IConnectorConfiguration connectorConfiguration) : base(connectorConfiguration)
    {

    }

    public abstract DeviceSplitConfigurationInfo GetSplitConfigurations(bool getProtectionConfigurationOnly, CancellationToken cancellationToken);

    public abstract int GetDeviceSerializationVersionForReadback();

    public abstract int GetMinimumSchemaVersionForReadback();

    public abstract void SendCommand(ICommandItem commandItem);

    public abstract DeviceStatus GetDeviceStatus(CancellationToken cancellationToken);
}
