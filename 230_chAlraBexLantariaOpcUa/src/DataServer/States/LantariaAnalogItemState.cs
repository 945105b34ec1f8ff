/*
 * Two OPC UA variable node types that extend the SDK's analog and array item states so they can
 * carry an optional rectifier. When a rectifier is given, each constructor adds a read-only string
 * property that holds its abbreviation and uses its name as the description. When it is null, no
 * property is added. The Rectifier stays readable on the node afterwards.
 */
using Opc.Ua;
using System;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer.States
{
    public class LantariaAnalogItemState<T> : AnalogItemState<T>
    {
        public LantariaAnalogItemState(Func<NodeId> nodeIdGenerator, NodeState parent, Rectifier rectifier) : base(parent)
        {
            Rectifier = rectifier;
            if (Rectifier != null)
            {
                // The property takes its NodeId from nodeIdGenerator here, in the constructor. In
                // StateHelper this runs before the item's own NodeId is drawn, so the property
                // always gets the earlier id.
                this.CreateProperty(nodeIdGenerator, Constants.PropertyRectificationName, Rectifier.Abbreviation,
                    DataTypeIds.String, rectifier.Name );
                
            }
        }
        
        public Rectifier Rectifier { get; }
    }

    /// <summary>
    /// Array counterpart of LantariaAnalogItemState.
    /// </summary>
    public class LantariaArrayItemState<T> : ArrayItemState<T>
    {
        public LantariaArrayItemState(Func<NodeId> nodeIdGenerator, NodeState parent, Rectifier rectifier) : base(parent)
        {
            Rectifier = rectifier;
            if (Rectifier != null)
            {
                this.CreateProperty(nodeIdGenerator, Constants.PropertyRectificationName, Rectifier.Abbreviation,
                    DataTypeIds.String, Rectifier.Name );
                
            }
        }
        
        public Rectifier Rectifier { get; }
    }
}
