/*
 * Binds a Modbus device's disabled flag and unit id to a configurator graph node so the node can
 * read and edit them. RegisterProperties extends the inherited set with two nested bindable
 * properties, and each one reads and writes the device it is given directly. RegisterDependency
 * adds one pair of localized names taken from the Modbus graph-node strings. Both overrides call
 * the base first so inherited registrations stay in place.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using LantariaGraphNodesStrings_Modbus = Resources.Strings.GraphNodes.Custom.LantariaGraphNodes_Modbus;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
    #region ModbusDeviceGraphNode

	/// <summary>
	/// Represents a modbus device node.
	/// </summary>
	internal class ModbusDeviceGraphNode<T> : ConfigurationNodeGraphNode<T> where T : ModbusDevice {

		#region Constants

        /// <summary>
        /// Passed as the property name to the IsDisabled binding. Anything that looks the property
        /// up by name has to use this exact text, so renaming it changes the binding key.
        /// </summary>
        public const string IS_DISABLED = "IsDisabled" ;
        /// <summary>
        /// Serves as the property name for the UnitId binding in the same way.
        /// </summary>
        public const string UNIT_ID = "UnitId";

		#endregion // Constants

        #region Constructors

        /// <summary>
        /// Construct an instance for config holder of interface client
        /// </summary>
        public ModbusDeviceGraphNode(T configurationObject)
            : base(configurationObject) {
        }

		#endregion // Constructors

		#region BaseConfiguratorGraphNode Member

		/// <summary>
		/// To be overriden in derived class. Registers needed properties for the node
		/// </summary>
        protected override void RegisterProperties() {
            // Base registrations run first, so the two device properties are added to the
            // inherited ones rather than replacing them.
            base.RegisterProperties();
            RegisterProperty(new ModbusDeviceGraphNodeIsDisabledBindableProperty(this));
            RegisterProperty(new ModbusDeviceGraphNodeUnitIdBindableProperty(this));
        }

        /// <summary>
        /// Overridden method which registers all possible dependencies for the bindable properties to be possibly PropertyChanged
        /// </summary>
        protected override void RegisterDependencies() {
            base.RegisterDependencies();
            // Both arguments are resolved from resource keys when this runs. The dependency
            // therefore uses the localized text for the states group node and for the states
            // groups group node, in that order.
            RegisterDependency(LantariaGraphNodesStrings_Modbus.Get(LantariaGraphNodesStrings_Modbus.ModbusDeviceGraphNode_Strings_StatesGroupGraphNode), LantariaGraphNodesStrings_Modbus.Get(LantariaGraphNodesStrings_Modbus.ModbusDeviceGraphNode_Strings_StatesGroupsGroupGraphNode));
        }   

		#endregion // BaseConfiguratorGraphNode Member		

        #region Internal Classes

        #region ModbusDeviceGraphNodeIsDisabledBindableProperty

        /// <summary>
        /// Interlan class representing the binding to the IsDisabled property
        /// </summary>
        class ModbusDeviceGraphNodeIsDisabledBindableProperty : ConfiguratorGraphNodeBindableProperty<T, bool> {
            #region Constructors

            /// <summary>
            /// Accepts any BaseConfiguratorGraphNode&lt;T&gt;, and the IS_DISABLED constant ties
            /// this binding to the device's IsDisabled member.
            /// </summary>
            public ModbusDeviceGraphNodeIsDisabledBindableProperty(BaseConfiguratorGraphNode<T> graphNode)
                : base(graphNode, IS_DISABLED) {
            }

            #endregion // Constructors		

            #region BindableProperty Member

            protected override bool GetValue(T node) {
                return node.IsDisabled;
            }

            protected override void SetValue(T node, bool value) {
                // Writes straight to the device object, with no check or conversion here.
                node.IsDisabled = value;
            }

            #endregion // BindableProperty Member		
        } // ModbusDeviceGraphNodeIsDisabledBindableProperty

        #endregion // ModbusDeviceGraphNodeIsDisabledBindableProperty

        #region ModbusDeviceGraphNodeUnitIdBindableProperty

        /// <summary>
        /// Interlan class representing the binding to the UnitId property
        /// </summary>
        class ModbusDeviceGraphNodeUnitIdBindableProperty : ConfiguratorGraphNodeBindableProperty<T, byte> {
            #region Constructors

            public ModbusDeviceGraphNodeUnitIdBindableProperty(BaseConfiguratorGraphNode<T> graphNode)
                : base(graphNode, UNIT_ID) {
            }

            #endregion // Constructors		

            #region BindableProperty Member

            /// <summary>
            /// Because the value type is byte, unit ids are limited to 0 to 255, so a value such as
            /// 300 cannot reach SetValue.
            /// </summary>
            protected override byte GetValue(T node) {
                return node.UnitId;
            }

            protected override void SetValue(T node, byte value) {
                // Writes the unit id directly to the device, as the IsDisabled binding does.
                node.UnitId = value;
            }

            #endregion // BindableProperty Member		
        } // ModbusDeviceGraphNodeUnitIdBindableProperty

        #endregion // ModbusDeviceGraphNodeUnitIdBindableProperty

        #endregion // Internal Classes

    } // class ModbusDeviceGraphNode
    #endregion // ModbusDeviceGraphNode
} // namespace ch.AlraBex.Lantaria.Client.Configurator
