using System;
using System.Text;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Modbus.Client.Configuration.ImportExport.StatesGroup;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator {
    /// <summary>
    /// Represents an action descriptor for importing states groups to modbus device
    /// </summary>
    public class ImportStatesGroupToDeviceActionDescriptor : ImportActionDescriptor {
        #region Fields

        /// <summary>
        /// Target of the import. PulseCurrentNodeChange checks it for null, but InitializeImport
        /// reads its StatesGroups without a check, so a null device only fails once the import is
        /// initialized.
        /// </summary>
        private readonly ModbusDevice _device;
        /// <summary>
        /// Handed unchanged to the importer. This descriptor never invokes it itself, so any change
        /// to how groups are added belongs to whoever supplies the delegate.
        /// </summary>
        private readonly Action<ModbusStatesGroup> _addStatesGroupDelegate;
        private readonly Action<ModbusStatesGroup, ModbusStateEntity> _addStateEntityDelegate;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Construct an instance from the filename and the states groups in which it should be imported
        /// </summary>
        /// <param name="filename">The filename which specifies the import file to be used for the import process</param>
        /// <param name="device">The <see cref="ModbusDevice"/> which will retrieve the imported entities</param>
        /// <param name="addStatesGroupDelegate">The add states group modbus device delegate</param>
        /// <param name="addStateEntityDelegate">The add states group delegate</param>
        public ImportStatesGroupToDeviceActionDescriptor(string filename, ModbusDevice device, Action<ModbusStatesGroup> addStatesGroupDelegate, Action<ModbusStatesGroup, ModbusStateEntity> addStateEntityDelegate)
            : base(filename) {
            // Fields are only assigned here and are readonly, so one descriptor always imports
            // into the same device with the same delegates.
            _device = device;
            _addStatesGroupDelegate = addStatesGroupDelegate;
            _addStateEntityDelegate = addStateEntityDelegate;
        }

        #endregion // Constructors

        #region ImportActionDescriptor Member

        /// <summary>
        /// Initializes the <see cref="ConfigurationCsvImporter"/> before import starts
        /// </summary>
        /// <param name="fileEncoding">The file encoding</param>
        /// <param name="delimiter">The separator character between fields</param>
        /// <param name="duplicatesExistingNodes">Value indicating if duplicates are existing nodes</param>
        public override void InitializeImport(Encoding fileEncoding, char delimiter, bool duplicatesExistingNodes) {
            // The base is initialized first, before ConfigurationCsvImporter is replaced. The
            // importer is built from the arguments of this call, so a new delimiter or encoding
            // takes effect each time the import is initialized.
            base.InitializeImport(fileEncoding, delimiter, duplicatesExistingNodes);
            //we just create an instance of an import based on the ConfigurationCsvImporter
            ConfigurationCsvImporter = new ModbusStatesGroupCsvToDeviceImporter(
                                            Filename,                            
                                            _addStatesGroupDelegate, 
                                            _addStateEntityDelegate,
                                            _device.StatesGroups.ActiveElements,//only the active states groups are passed
                                            delimiter,
                                            fileEncoding,
                                            duplicatesExistingNodes
                                            );
        }

        /// <summary>
        /// To be overriden in derived class to pulse on entity changes
        /// </summary>
        /// <remarks>
        /// Will be called on import success or rollback
        /// </remarks>
        public override void PulseCurrentNodeChange() {
            //pulse changes if imports succeeds or rollbacks
            if (_device != null)
                Binder.PulseAll(_device);
        }

        #endregion // ImportActionDescriptor Member
    } // class ImportStatesGroupToDeviceActionDescriptor
} // namespace ch.AlraBex.Lantaria.Client.Configurator
