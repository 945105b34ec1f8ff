/*
 * Wraps a Modbus data entity in the standard data-entity graph node, adding one property-key
 * constant and no properties of its own.
 */
#region Using Directives

using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Modbus;

#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.GraphNodes {
    internal class ModbusDataEntityGraphNode : DataEntityGraphNode<ModbusDataEntity> {
        #region Constants

        #region Static

        public new const string SOURCE_TYPE = "SourceType";

        #endregion

        #endregion

        #region Constructors

        public ModbusDataEntityGraphNode(ModbusDataEntity dataEntity) : base(dataEntity) { }

        #endregion
    }
}
