/*
 * Wraps a Modbus states group as a graph node and adds two editable properties: the polling rate
 * as a TimeSpan, and a flag for requesting data in one block. The base properties are registered
 * first, then these two, each bound to the group through getter and setter lambdas.
 */
#region Using Directives

using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Modbus;

#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.GraphNodes {
    internal class ModbusStatesGroupGraphNode : StatesGroupGraphNode<ModbusStatesGroup> {
        #region Constants

        #region Static

        /// <summary>
        /// These are the keys under which the two properties are registered in RegisterProperties.
        /// </summary>
        public new const string POLLING_RATE = "PollingRate";
        public new const string REQUEST_DATA_IN_BLOCK = "RequestDataInBlock";

        #endregion

        #endregion

        #region Constructors

        public ModbusStatesGroupGraphNode(ModbusStatesGroup statesGroup)
            : base(statesGroup) { }

        #endregion

        #region Methods

        #region Protected

        protected override void RegisterProperties() {
            base.RegisterProperties();
            RegisterProperty(new GenericProperty<ModbusStatesGroup, TimeSpan>(this, POLLING_RATE, entity => entity.PollingRate, (entity, newValue) => entity.PollingRate = newValue));
            RegisterProperty(new GenericProperty<ModbusStatesGroup, bool>(this, REQUEST_DATA_IN_BLOCK, entity => entity.RequestDataInBlock, (entity, newValue) => entity.RequestDataInBlock = newValue));
        }

        #endregion

        #endregion
    }
}
