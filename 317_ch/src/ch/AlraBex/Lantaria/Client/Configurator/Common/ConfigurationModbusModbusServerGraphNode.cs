using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    /// <summary>
    /// Configuration Modbus server graph node implementation.
    /// </summary>
    /// <typeparam name="C">The node configuration type.</typeparam>
    internal class ConfigurationModbusModbusServerGraphNode<C> : ConfigurationNodeGraphNode<C> where C : ModbusDevice
    {
        #region Constants

        /// <summary>
        /// Binding name of the IsDisabled property.
        /// </summary>
        public const string IS_DISABLED = "IsDisabled";

        /// <summary>
        /// Binding name of the UnitId property.
        /// </summary>
        public const string UNIT_ID = "UnitId";

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of modbus server graph node.
        /// </summary>
        /// <param name="configurationObject">The associated configuration object. Can't be null.</param>
        /// <exception cref="ArgumentNullException">Thrown when the configuration object is null.</exception>
        public ConfigurationModbusModbusServerGraphNode(C configurationObject) : base(configurationObject)
        {
        }

        #endregion

        #region Overrides of BaseConfiguratorGraphNode<C>

        /// <summary>
        /// <see cref="ConfiguratorGraphNodeNew{T}.RegisterProperties"/>
        /// </summary>
        protected override void RegisterProperties()
        {
            // The base call comes first so the properties of the general configuration node exist
            // before the server-specific ones, which derived serial and TCP nodes then add after
            // these.
            base.RegisterProperties();

            // The disabled flag and the unit id are shared by both serial and TCP servers, so they
            // are registered here once for every derived node.
            RegisterProperty(new IsDisabledModbusServerBindableProperty(this));
            RegisterProperty(new UnitIdModbusServerBindableProperty(this));
        }

        /// <summary>
        /// <see cref="ConfiguratorGraphNodeNew{T}.RegisterDependencies"/>
        /// </summary>
        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();

            // This ties the IN_SERVICE property of the configuration node to REACH, so that a
            // change to the first is also reported for the second.
            RegisterDependency(IS_DISABLED, "Parent.IsDisabled");
        }
        #endregion

        #region BindableProperty implementations

        /// <summary>
        /// IsDisabled property implementation.
        /// </summary>
        private class IsDisabledModbusServerBindableProperty : ConfiguratorGraphNodeBindableProperty<C, bool>
        {
            public IsDisabledModbusServerBindableProperty(BaseConfiguratorGraphNode<C> graphNode) : base(graphNode, IS_DISABLED)
            {
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.GetValue"/>
            /// </summary>
            protected override bool GetValue(C node)
            {
                // The value is exposed as IsDisabled, a negative flag, so true means the server is
                // switched off.
                return node.IsDisabled;
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.SetValue"/>
            /// </summary>
            protected override void SetValue(C node, bool value)
            {
                node.IsDisabled = value;
            }
        }

        /// <summary>
        /// UnitId property implementation.
        /// </summary>
        private class UnitIdModbusServerBindableProperty : ConfiguratorGraphNodeBindableProperty<C, byte>
        {
            /// <summary>
            /// The unit id is typed as byte, so the bound value can only be from 0 to 255, and
            /// anything outside that range has to be rejected by the editor before it reaches here.
            /// </summary>
            public UnitIdModbusServerBindableProperty(BaseConfiguratorGraphNode<C> graphNode) : base(graphNode, UNIT_ID)
            {
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.GetValue"/>
            /// </summary>
            protected override byte GetValue(C node)
            {
                return node.UnitId;
            }

            /// <summary>
            /// <see cref="ConfiguratorGraphNodeBindableProperty{T,TValue}.SetValue"/>
            /// </summary>
            protected override void SetValue(C node, byte value)
            {
                // The byte is stored as given, and no check is made here for which unit ids are
                // reserved or valid.
                node.UnitId = value;
            }
        }

        #endregion
    }
}
