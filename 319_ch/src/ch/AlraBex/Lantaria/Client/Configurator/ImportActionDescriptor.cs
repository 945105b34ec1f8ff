/*
 * Two import action descriptors set up a CSV configuration import for different OPC targets. One
 * imports data entities into a single processing block; the other imports processing blocks and
 * their data entities into a device. Each stores its target and the caller's add delegates when it
 * is constructed. InitializeImport runs the base initialization, then builds the matching CSV
 * importer from the filename, delimiter, encoding and duplicate flag, and assigns it to
 * ConfigurationCsvImporter. PulseCurrentNodeChange calls Binder.PulseAll on the target so that
 * bound views of it can refresh.
 */
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configuration.Opc.ImportExport;
using ch.AlraBex.Lantaria.Controls.Binding;
using System;
using System.Text;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
    public class ImportToProcessingBlockActionDescriptor : Common.WizardControls.ConfigurationImport.ImportActionDescriptor
    {
        /// <summary>
        /// Processing block passed to the importer as its destination; it is also the object pulsed
        /// by PulseCurrentNodeChange.
        /// </summary>
        readonly OpcProcessingBlock m_relatedOpcProcessingBlock;
        /// <summary>
        /// Caller-supplied callback that the importer is given for adding each imported data
        /// entity.
        /// </summary>
        readonly Action<OpcDataEntity> m_addDataEntityDelegate;

        public ImportToProcessingBlockActionDescriptor(string filename, OpcProcessingBlock relatedOpcProcessingBlock, Action<OpcDataEntity> addDataEntityDelegate) : base(filename)
        {
            m_relatedOpcProcessingBlock = relatedOpcProcessingBlock;
            m_addDataEntityDelegate = addDataEntityDelegate;
        }

        /// <summary>
        /// The importer is built only here, so ConfigurationCsvImporter stays as the base leaves it
        /// until this method has run.
        /// </summary>
        public override void InitializeImport(Encoding fileEncoding, char delimiter, bool duplicatesExistingNodes)
        {
            // The base call runs first, and the importer is then created from the Filename passed
            // through the base constructor.
            base.InitializeImport(fileEncoding, delimiter, duplicatesExistingNodes);

            ConfigurationCsvImporter = new OpcConfigurationCsvToProcessingBlockImporter(Filename, m_relatedOpcProcessingBlock, m_addDataEntityDelegate, delimiter, fileEncoding,
                duplicatesExistingNodes, false);
        }

        /// <summary>
        /// Nothing is pulsed when no processing block was supplied.
        /// </summary>
        public override void PulseCurrentNodeChange()
        {
            if (m_relatedOpcProcessingBlock != null)
                Binder.PulseAll(m_relatedOpcProcessingBlock);
        }
    }

    public class ImportToServerActionDescriptor : Common.WizardControls.ConfigurationImport.ImportActionDescriptor
    {
        /// <summary>
        /// Device whose processing blocks are the import target; it is also the object pulsed by
        /// PulseCurrentNodeChange.
        /// </summary>
        readonly OpcDevice m_opcDevice;
        /// <summary>
        /// Callback the importer receives for adding each newly imported processing block.
        /// </summary>
        readonly Action<OpcProcessingBlock> m_addProcessingBlockDelegate;
        /// <summary>
        /// Callback the importer receives for adding a data entity, together with the processing
        /// block that owns it.
        /// </summary>
        readonly Action<OpcProcessingBlock, OpcDataEntity> m_addDataEntityDelegate;

        public ImportToServerActionDescriptor(string filename, OpcDevice opcDevice, Action<OpcProcessingBlock> addProcessingBlockDelegate,
            Action<OpcProcessingBlock, OpcDataEntity> addDataEntityDelegate) : base(filename)
        {
            m_opcDevice = opcDevice;
            m_addProcessingBlockDelegate = addProcessingBlockDelegate;
            m_addDataEntityDelegate = addDataEntityDelegate;
        }

        public override void InitializeImport(Encoding fileEncoding, char delimiter, bool duplicatesExistingNodes)
        {
            base.InitializeImport(fileEncoding, delimiter, duplicatesExistingNodes);

            // The device's currently active processing blocks are given to the importer along with
            // the two add callbacks.
            ConfigurationCsvImporter = new OpcConfigurationCsvToDeviceImporter(Filename, m_addProcessingBlockDelegate, m_addDataEntityDelegate, m_opcDevice.ProcessingBlocks.ActiveElements,
                delimiter, fileEncoding, duplicatesExistingNodes);
        }

        /// <summary>
        /// Nothing is pulsed when no device was supplied.
        /// </summary>
        public override void PulseCurrentNodeChange()
        {
            if (m_opcDevice != null)
                Binder.PulseAll(m_opcDevice);
        }
    }
}
