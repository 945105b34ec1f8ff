/*
 * An ArrayItemState that keeps the Rectifier it was built with. When that rectifier is not null,
 * it adds a string property named "Axis Rectifier" holding its abbreviation, with its name as the
 * description.
 */
using System;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States
{
    public class LantariaArrayItemState<T> : ArrayItemState<T>
    {
        public Rectifier Rectifier { get; }

        public LantariaArrayItemState(Func<NodeId> nodeIdGenerator, NodeState parent, Rectifier rectifier)
            : base(parent)
        {
            Rectifier = rectifier;

            if (Rectifier != null)
            {
                StateHelper.CreateProperty(this, nodeIdGenerator, "Axis Rectifier", Rectifier.Abbreviation, DataTypeIds.String, Rectifier.Name);
            }
        }
    }
}
