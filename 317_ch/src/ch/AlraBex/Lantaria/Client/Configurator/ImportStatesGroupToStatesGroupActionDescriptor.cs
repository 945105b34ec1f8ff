using System;
using System.Text;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Modbus.Client.Configuration.ImportExport.StatesGroup;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator {
    /// <summary>
    /// Represents an action descriptor for importing states groups node to a higher node type
    /// </summary>
    public class ImportStatesGroupToStatesGroupActionDescriptor : ImportActionDescriptor {

        #region Fields

        /// <summary>
        /// Group that receives the imported state entities. PulseCurrentNodeChange tolerates null,
        /// but the importer is given this value unchecked.
        /// </summary>
        private readonly ModbusStatesGroup _relatedModbusStatesGroup;
        /// <summary>
        /// Called once per imported entity by the importer rather than by this class. Unlike the
        /// device variant it takes no group, since the target group is fixed here.
        /// </summary>
        private readonly Action<ModbusStateEntity> _addStateEntityDelegate;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Construct an instance from the filename and the <see cref="ModbusStatesGroup"/> in which it should be imported
        /// </summary>
        /// <param name="filename">The filename which specifies the import file to be used for the import process</param>
        /// <param name="relatedModbusStatesGroup">The related <see cref="ModbusStatesGroup"/> where state entities should be imported</param>
        /// <param name="addStateEntityDelegate">The add state entity related delegate</param>
        public ImportStatesGroupToStatesGroupActionDescriptor(string filename, ModbusStatesGroup relatedModbusStatesGroup, Action<ModbusStateEntity> addStateEntityDelegate)
            : base(filename) {
            // Readonly and set only here, so this descriptor always imports into and refreshes the
            // same group.
            _relatedModbusStatesGroup = relatedModbusStatesGroup;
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
            // The base runs first so its state is set before the importer is created. The two
            // trailing nulls leave the importer's last two optional inputs unset; no list of
            // existing groups is passed, unlike the device import.
            base.InitializeImport(fileEncoding, delimiter, duplicatesExistingNodes);
            //we just create an instance of an import based on the ConfigurationCsvImporter
            ConfigurationCsvImporter = new ModbusStatesGroupCsvToStatesGroupImporter(
                                            Filename, 
                                            _relatedModbusStatesGroup,
                                            _addStateEntityDelegate,
                                            delimiter,
                                            fileEncoding,
                                            duplicatesExistingNodes,
                                            null,
                                            null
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
            if (_relatedModbusStatesGroup != null)
                Binder.PulseAll(_relatedModbusStatesGroup);
        }

        #endregion // ImportActionDescriptor Member
    } // class ImportStatesGroupToStatesGroupActionDescriptor
} // namespace ch.AlraBex.Lantaria.Client.Configurator
