/*
 * An AnalogItemState that keeps the Rectifier it was built with. When that rectifier is not null,
 * it also adds a readable string property named "Rectifier Abbreviation" holding its abbreviation,
 * with its name as the description.
 */
using System;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States
{
    public class LantariaAnalogItemState<T> : AnalogItemState<T>
    {
        public Rectifier Rectifier { get; }

        public LantariaAnalogItemState(Func<NodeId> nodeIdGenerator, NodeState parent, Rectifier rectifier)
            : base(parent)
        {
            Rectifier = rectifier;

            if (Rectifier != null)
            {
                StateHelper.CreateProperty(this, nodeIdGenerator, "Rectifier Abbreviation", Rectifier.Abbreviation, DataTypeIds.String,
                    rectifier.Name);
            }
        }
    }
}
