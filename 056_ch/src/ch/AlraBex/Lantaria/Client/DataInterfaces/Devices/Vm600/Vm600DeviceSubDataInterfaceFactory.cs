using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Cpu;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2.Mpc4g2Sil.Connectors;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Mpc4g2.Mpc4g2Standard.Connectors;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600.Xmx.Connectors;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600;

/// <summary>
/// Maps each connector configuration type to the data interface that serves that kind of card
/// connection.
/// </summary>
public class Vm600DeviceSubDataInterfaceFactory
{
    private Vm600DeviceSubDataInterfaceFactory()
    {
    }

    /// <summary>
    /// Each access creates a new factory, because the factory has no state to share.
    /// </summary>
    public static Vm600DeviceSubDataInterfaceFactory Instance => new ();

    /// <summary>
    /// The first matching arm wins, so a configuration that derives from another listed type must
    /// appear above it. Discovered and manual variants of one card family map to the same
    /// interface. A null or unlisted configuration throws, and the exception names clientName even
    /// though the problem lies in connectorConfiguration.
    /// </summary>
    public IDeviceSubDataInterface BuildDeviceSubDataInterface(IConnectorConfiguration connectorConfiguration, string clientName)
    {
        return connectorConfiguration switch
        {
            Mpc4g2StandardDiscoveredDataInterfaceConnectorConfiguration cs => new Mpc4g2StandardDataInterface(cs),
            Mpc4g2StandardDataInterfaceConnectorConfiguration css => new Mpc4g2StandardDataInterface(css),
            Mpc4g2SilDiscoveredDataInterfaceConnectorConfiguration e => new Mpc4g2SilDataInterface(e),
            Mpc4g2SilDataInterfaceConnectorConfiguration es => new Mpc4g2SilDataInterface(es),
            XmcDiscoveredDataInterfaceConnectorConfiguration xd => new XmxDataInterface(xd, clientName),
            XmcManualDataInterfaceConnectorConfiguration xdm => new XmxDataInterface(xdm, clientName),
            XmvDiscoveredDataInterfaceConnectorConfiguration xvd => new XmxDataInterface(xvd, clientName),
            XmvManualDataInterfaceConnectorConfiguration xvm => new XmxDataInterface(xvm, clientName),
            XmvsDiscoveredDataInterfaceConnectorConfiguration xsd => new XmxDataInterface(xsd, clientName),
            XmvsManualDataInterfaceConnectorConfiguration xsm => new XmxDataInterface(xsm, clientName),
            CpuConnectorConfiguration cpu => new CpuDataInterface(cpu),
            _ => throw new ArgumentOutOfRangeException(nameof(clientName), "Invalid connector configuration type")
        };
    }

    /// <summary>
    /// Combines the commands of every interface the factory can build. Distinct only removes
    /// duplicates that compare as equal, using the command definitions' own equality.
    /// </summary>
    public static IEnumerable<ICommandDefinition> GetManagedCommands()
    {
        return Mpc4g2StandardDataInterface.GetManagedCommands()
            .Concat(Mpc4g2SilDataInterface.GetManagedCommands())
            .Concat(CpuDataInterface.GetManagedCommands())
            .Concat(XmxDataInterface.GetManagedCommands())
            .Distinct();
    }
}
