/*
 * Adapts one GOOSE interface configuration for the configurator. It keeps a binding list of
 * mapping adapters that mirrors Configuration.Registers, and it builds a tree with two view nodes:
 * a hardware view rooted at the module's measurement block and a machinery view rooted at the
 * configuration root. Creating, removing or clearing a mapping updates the list, the registers and
 * the hardware-view node together. ConfigurationTree must run before any of those three calls,
 * because only it assigns the hardware node they use.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose.Registers;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters
{
	using ch.AlraBex.Lantaria.Configuration.Dms;
	using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
	using CommunicationInterfaceBase;
	using CommunicationInterfaceBase.Adapters.Goose;
	using ch.AlraBex.Lantaria.Common.Configuration;

	public class GooseInterfaceAdapter : IGooseInterfaceAdapter
	{
        #region Private members

        /// <summary>
        /// Assigned only by ConfigurationTree and null until then. Later calls replace it with the
        /// new tree's node.
        /// </summary>
        private DmsXmsiGooseConfigurationTreeNode _hardwareViewTreeNode;

		/// <summary>
		/// A single root instance that ConfigurationTree empties and refills, so a caller holding
		/// the returned root sees the rebuilt tree.
		/// </summary>
		private readonly ConfigurationTreeRootNode _configurationTreeRootNode = new ConfigurationTreeRootNode();

		#endregion

		#region Public properties

		public BindingList<IGooseInterfaceMappingAdapter> DataMappings { get; }

		public DmsXmsiGooseInterface Configuration { get; }

        public string Name => Configuration.Name;

        public Rectifier PhaseRectifier
        {
            get => Configuration.DefaultPhaseRectifier;

            set => Configuration.DefaultPhaseRectifier = value;
        }

        public HashSet<UnitPreference> DefaultUnits => Configuration.DefaultUnits;

        /// <summary>
        /// Always reports zero-based addressing, and the setter discards the value.
        /// </summary>
        public AddressBaseType FieldbusAddressBaseType
        {
            get => AddressBaseType.ZeroBased;
            set
            {
            }
        }

        #endregion

        #region Constructors

		public GooseInterfaceAdapter(DmsXmsiGooseInterface configuration)
		{
			Configuration = configuration;
			DataMappings = new BindingList<IGooseInterfaceMappingAdapter>();
			// Fills the list from the registers already in the configuration, so a loaded
			// interface shows its existing mappings.
			PopulateDataMappings();
		}

		#endregion

		#region Operations

		public ConfigurationTreeRootNode ConfigurationTree()
		{
			// Clearing first keeps repeated calls from stacking duplicate view nodes under the
			// shared root.
			_configurationTreeRootNode.Clear();

			_hardwareViewTreeNode = new DmsXmsiGooseConfigurationTreeNode(
                _configurationTreeRootNode,
                Configuration.Module.MeasurementBlock,
				ConfigurationView.Hardware,
				Configuration);

			_configurationTreeRootNode.AddChild(_hardwareViewTreeNode);

			var machineryViewTreeNode = new DmsXmsiGooseConfigurationTreeNode(
                _configurationTreeRootNode,
				Configuration.Root,
				ConfigurationView.Machinery,
				Configuration);

			_configurationTreeRootNode.AddChild(machineryViewTreeNode);

			return _configurationTreeRootNode;
		}

		public IGooseInterfaceMappingAdapter CreateDataMapping(ICommunicationInterfaceMappableItem communicationInterfaceMappableItem)
		{
			// A null result or any type other than GooseMappingAdapter skips the block and ends in
			// NotSupportedException, before the list or the registers change.
			var adapter = GooseMappingAdapterFactoryManager.CreateAdapter(this, communicationInterfaceMappableItem) as Goose.GooseMappingAdapter;

			if (adapter != null)
			{
				DataMappings.Add(adapter);

				// The adapter's configuration is cast to GooseRegister and is then added to the
				// registers and to the hardware-view node.
				var mapping = (GooseRegister)adapter.Configuration;
				Configuration.Registers.Add(mapping);
				_hardwareViewTreeNode.AddNodeToGooseInterface(mapping);

				return adapter;
			}

			throw new NotSupportedException();
		}

        public void RemoveDataMapping(IGooseInterfaceMappingAdapter mappingAdapter)
        {
            DataMappings.Remove(mappingAdapter);

            // Finds the register by the adapter's Id. The cast throws for any other adapter type,
            // and First throws when no register has that Id.
            var mapping = Configuration.Registers.First(x => x.Id.Equals(((Goose.GooseMappingAdapter)mappingAdapter).Configuration.Id));

            // Only scalar-component registers have a tree node removed; other registers are only
            // dropped from the register list.
            if (mapping is global::ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers.IDmsScalarComponentCommunicationInterfaceRegister scalarComponentMapping)
            {
                _hardwareViewTreeNode.RemoveNodeFromGooseInterface(scalarComponentMapping);
            }

            Configuration.Registers.Remove(mapping);
        }

		public void ClearDataMappings()
		{
			DataMappings.Clear();
            Configuration.Registers.Clear();
            // Runs after the registers are emptied, so the hardware node is refreshed from an
            // empty register list.
            _hardwareViewTreeNode.UpdateGooseInterface();
        }

        private void PopulateDataMappings()
        {
            foreach (var register in Configuration.Registers)
            {
                // Adds one adapter per register, in register order.
                DataMappings.Add(GooseMappingAdapterFactoryManager.CreateAdapter(this, register));
            }
        }

		#endregion
	}
}
