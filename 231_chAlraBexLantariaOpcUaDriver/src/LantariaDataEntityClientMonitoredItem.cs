/*
 * Wraps a client monitored item so that each subscribed OPC UA node carries the OpcUaDataEntity it
 * was created for, which lets data-change handlers map a notification back to its configuration.
 */
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using Calrito.Opc.Ua.Client;

namespace ch.AlraBex.Lantaria.OpcUa.Driver;

public class LantariaDataEntityClientMonitoredItem : ClientMonitoredItem
{
    public OpcUaDataEntity DataEntity { get; }

    public LantariaDataEntityClientMonitoredItem(OpcUaDataEntity dataEntity, ClientSubscription subscription, global::Opc.Ua.NodeId nodeId, string displayName, uint attributeId = global::Opc.Ua.Attributes.Value, string indexRange = null)
        : base(subscription, nodeId, displayName, attributeId, indexRange)
    {
        DataEntity = dataEntity;
    }
}
