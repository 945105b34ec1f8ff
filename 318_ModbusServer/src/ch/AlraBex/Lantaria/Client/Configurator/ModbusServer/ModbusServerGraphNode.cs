/*
 * Exposes a ModbusServer to the configurator graph through three bindable properties: slave id,
 * update rate and data validity. Each property is a small nested class that names itself with one
 * of the constants below. It reads or writes the matching member of the server. RegisterProperties
 * adds the three properties after the base class has registered its own.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ModbusServer;

namespace ch.AlraBex.Lantaria.Client.Configurator.ModbusServer
{
    internal class ModbusServerGraphNode : ConfigurationNodeGraphNode<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer>
    {
        /// <summary>
        /// These names are passed to the base constructors of the three properties, one name per
        /// property.
        /// </summary>
        public const string SLAVE_ID = "SlaveId";
        public const string UPDATE_RATE = "UpdateRate";
        public const string DATA_VALIDITY = "DataValidity";

        #region Constructors & Destructors

        public ModbusServerGraphNode(global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer modbusServer)
            : base(modbusServer)
        {

        }
        #endregion

        protected override void RegisterProperties()
        {
            // The base registration runs first, so the three server properties come after whatever
            // the base class registers.
            base.RegisterProperties();
            RegisterProperty(new SlaveIdProperty(this));
            RegisterProperty(new UpdateRateProperty(this));
            RegisterProperty(new DataValidityProperty(this));
        }

        /// <summary>
        /// Binds the server's integer SlaveId. GetValue and SetValue pass values straight through,
        /// with no range checks.
        /// </summary>
        private class SlaveIdProperty : ConfiguratorGraphNodeBindableProperty<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer, int>
        {
            public SlaveIdProperty(BaseConfiguratorGraphNode<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer> graphNode)
                : base(graphNode, SLAVE_ID)
            {
            }

            protected override int GetValue(global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer node)
            {
                return node.SlaveId;
            }

            protected override void SetValue(global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer node, int value)
            {
                node.SlaveId = value;
            }
        }

        /// <summary>
        /// Binds UpdateRate as a Duration by reading and writing the server member directly.
        /// </summary>
        private class UpdateRateProperty : ConfiguratorGraphNodeBindableProperty<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer, Duration>
        {
            public UpdateRateProperty(BaseConfiguratorGraphNode<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer> graphNode)
                : base(graphNode, UPDATE_RATE)
            {
            }

            protected override Duration GetValue(global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer node)
            {
                return node.UpdateRate;
            }

            protected override void SetValue(global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer node, Duration value)
            {
                node.UpdateRate = value;
            }
        }

        /// <summary>
        /// Binds DataValidity in the same way as UpdateRate, under its own name.
        /// </summary>
        private class DataValidityProperty : ConfiguratorGraphNodeBindableProperty<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer, Duration>
        {
            public DataValidityProperty(BaseConfiguratorGraphNode<global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer> graphNode)
                : base(graphNode, DATA_VALIDITY)
            {
            }

            protected override Duration GetValue(global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer node)
            {
                return node.DataValidity;
            }

            protected override void SetValue(global::ch.AlraBex.Lantaria.ModbusServer.ModbusServer node, Duration value)
            {
                node.DataValidity = value;
            }
        }
    }
}
