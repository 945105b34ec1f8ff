/*
 * Wraps a client monitored item so that each subscribed OPC UA node carries the OpcUaStateEntity
 * it was created for, which lets the states group's data-change handler map a notification back to
 * its configuration.
 */
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.StateEntities;
using Calrito.Opc.Ua.Client;

namespace ch.AlraBex.Lantaria.OpcUa.Driver;

public class LantariaStateEntityClientMonitoredItem : ClientMonitoredItem
{
    public OpcUaStateEntity StateEntity { get; }

    public LantariaStateEntityClientMonitoredItem(OpcUaStateEntity stateEntity, ClientSubscription subscription, global::Opc.Ua.NodeId nodeId, string displayName, uint attributeId = global::Opc.Ua.Attributes.Value, string indexRange = null)
        : base(subscription, nodeId, displayName, attributeId, indexRange)
    {
        StateEntity = stateEntity;
    }
}
