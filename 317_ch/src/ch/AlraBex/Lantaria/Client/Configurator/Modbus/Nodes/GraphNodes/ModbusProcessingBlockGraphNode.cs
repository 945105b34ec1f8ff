/*
 * Adapts a Modbus processing block to the standard processing-block graph node. The constructor
 * only forwards the block to the base and adds no behaviour.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.GraphNodes {
    internal class ModbusProcessingBlockGraphNode : ProcessingBlockGraphNode<ModbusProcessingBlock>  {
        #region Constructors

        public ModbusProcessingBlockGraphNode(ModbusProcessingBlock serverProcessingBlock) : base(serverProcessingBlock) { }

        #endregion
    }
}
