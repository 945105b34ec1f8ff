using System;
using System.Text;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport;
using ch.AlraBex.Lantaria.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Controls.Binding;

namespace ch.AlraBex.Lantaria.Client.Configurator {
    /// <summary>
    /// Represents an action descriptor for importing data to processing block
    /// </summary>
    public class ImportToProcessingBlockActionDescriptor : ImportActionDescriptor {
        #region Fields

        /// <summary>
        /// Target block. It is read both when the importer is built and when bindings are pulsed
        /// after success or rollback, so it must stay the same instance for both.
        /// </summary>
        private readonly ModbusProcessingBlock m_relatedModbusProcessingBlock;
        /// <summary>
        /// Forwarded to the importer, which decides when each data entity is added. Nothing in this
        /// class calls it.
        /// </summary>
        private readonly Action<ModbusDataEntity> m_addDataEntityDelegate;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Construct an instance from the filename and the <see cref="ModbusProcessingBlock"/> in which it should be imported
        /// </summary>
        /// <param name="filename">The filename which specifies the import file to be used for the import process</param>
        /// <param name="relatedModbusProcessingBlock">The related <see cref="ModbusProcessingBlock"/> where data should be imported</param>
        /// <param name="addDataEntityDelegate">The add data delegate</param>
        public ImportToProcessingBlockActionDescriptor(string filename, ModbusProcessingBlock relatedModbusProcessingBlock, Action<ModbusDataEntity> addDataEntityDelegate)
            : base(filename) {
            // Assigned once, with no null check. A null block produces an importer without a
            // target and skips the pulse.
            m_relatedModbusProcessingBlock = relatedModbusProcessingBlock;
            m_addDataEntityDelegate = addDataEntityDelegate;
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
            // The base initialization precedes creating the importer, so the importer is always
            // rebuilt from the current encoding, delimiter and duplicate setting.
            base.InitializeImport(fileEncoding, delimiter, duplicatesExistingNodes);
            //we just create an instance of an import based on the ConfigurationCsvImporter
            ConfigurationCsvImporter = new ModbusConfigurationCsvToProcessingBlockImporter(
                                            Filename, 
                                            m_relatedModbusProcessingBlock,
                                            m_addDataEntityDelegate,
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
            if (m_relatedModbusProcessingBlock != null)
                Binder.PulseAll(m_relatedModbusProcessingBlock);
        }

        #endregion // ImportActionDescriptor Member
    } // class ImportToProcessingBlockActionDescriptor
} // namespace ch.AlraBex.Lantaria.Client.Configurator
