/*
 * Describes the XMC16 bus connector: the base is built with priority 10, the connector id parsed
 * from its GUID string and the shared jumper set, each of the two supported connection types maps
 * to its jumper matrix, and connection lookups are routed to the base by bus type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Vm600.Xmx
{
    /// <summary>
    /// Definition of the bus descriptor for the XMC16.
    /// </summary>
    public class XmxBusDescriptor : DeviceDescriptor
    {
        /// <inheritdoc/>
        public override IDictionary<ConnectionType, JumperMatrix> JumperMatrices { get; } = new Dictionary<ConnectionType, JumperMatrix>()
        {
            { ConnectionType.Data, XmxBusDefinition.DataJumperMatrix },
            { ConnectionType.TachoData, XmxBusDefinition.TachoJumperMatrix },
        };

        /// <summary>
        /// The constructor.
        /// </summary>
        public XmxBusDescriptor()
            : base(priority: 10, id: Guid.Parse(XmxBusDefinition.ConnectorGuidString), name: "XMX 7xx", jumpers: XmxBusDefinition.Jumpers)
        {
        }


        /// <inheritdoc/>
        public override IList<DeviceConnection> GetConnections(IDevice device, ConnectionType connectionType, InputOutputIdentifier deviceConnectionId, SystemDescriptor systemDescriptor)
        {
            // Only Data and TachoData have a bus; each is paired with its own bus type before
            // delegating to the base lookup.
            switch (connectionType)
            {
                case ConnectionType.Data:
                    return base.GetConnection(device, BusType.RawBus, ConnectionType.Data, deviceConnectionId, systemDescriptor);

                case ConnectionType.TachoData:
                    return base.GetConnection(device, BusType.TachoDataBus, ConnectionType.TachoData, deviceConnectionId, systemDescriptor);

                default:
                    // Other types return an empty list rather than null, so callers can enumerate
                    // the result without a check.
                    return Enumerable.Empty<DeviceConnection>().ToList();
            }
        }
    }
}
