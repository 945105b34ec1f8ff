/*
 * Wraps a Modbus boolean state entity as a graph node and adds three editable properties on top of
 * those the base state-entity node registers: register address, memory space and bit index. Each
 * property pairs a string key with a getter and a setter lambda over the wrapped entity, so reads
 * and writes go straight to the entity.
 */
#region Using Directives

using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Modbus;

#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.GraphNodes {
    internal class ModbusBooleanStateEntityGraphNode : StateEntityGraphNode<ModbusBooleanStateEntity> {
        #region Constants

        #region Static

        /// <summary>
        /// These keys name the properties registered below. Because they are declared with new, a
        /// lookup through the base type resolves to the base constants, not to these strings.
        /// </summary>
        public new const string ADDRESS = "Address";
        public new const string MEMORY_SPACE = "MemorySpace";
        public new const string BIT_INDEX = "BitIndex";

        #endregion

        #endregion

        #region Constructors

        public ModbusBooleanStateEntityGraphNode(ModbusBooleanStateEntity stateEntity)
            : base(stateEntity) { }

        #endregion

        #region Methods

        #region Protected

        protected override void RegisterProperties() {
            // The base registers its shared state-entity properties first, and the three
            // Modbus-specific ones are added after them.
            base.RegisterProperties();

            RegisterProperty(new GenericProperty<ModbusBooleanStateEntity, ushort>(this, ADDRESS, entity => entity.Address, (entity, newValue) => entity.Address = newValue));
            RegisterProperty(new GenericProperty<ModbusBooleanStateEntity, Lantaria.Common.Configuration.Modbus.ModbusMemorySpace>(this, MEMORY_SPACE, entity => entity.MemorySpace, (entity, newValue) => entity.MemorySpace = newValue));
            RegisterProperty(new GenericProperty<ModbusBooleanStateEntity, byte>(this, BIT_INDEX, entity => entity.BitIndex, (entity, newValue) => entity.BitIndex = newValue));
        }

        #endregion

        #endregion
    }
}
