/*
 * Supplies the CSV importer for targets that are OPC UA processing blocks. It runs the whole
 * import inside a single undo/redo transaction, so it can be undone as one step.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using OpcUaResources = ch.AlraBex.Lantaria.Localization.Packages.OpcUa.OpcUa;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.ProcessingBlock
{
    public class OpcUaProcessingBlockCsvImporterFactory : IConfigurationCsvImporterFactory
    {
        #region IConfigurationCsvImporterFactory Members

        public int Priority => 1024;

        /// <summary>
        /// Only OpcUaProcessingBlock targets are accepted; CreateConfigurationCsvImporter relies on
        /// this for its cast.
        /// </summary>
        public bool IsApplicable(IConfigurationNode target)
        {
            return target is OpcUaProcessingBlock;
        }

        public ConfigurationCsvImporter CreateConfigurationCsvImporter(IConfigurationNode target, string filePath, char delimiter, System.Text.Encoding fileEncoding, bool duplicatesExistingNodes, Action<Action> addActionDispatcher)
        {
            // The cast throws for any target that IsApplicable would reject.
            var processingBlock = (OpcUaProcessingBlock)target;
            return new OpcUaProcessingBlockCsvToProcessingBlockImporter(filePath, processingBlock, null, delimiter, fileEncoding, duplicatesExistingNodes, true,
                wholeAction =>
                {
                    // Commit is reached only when wholeAction returns normally; an exception skips
                    // it and leaves the using block.
                    using (var transaction = UndoRedoManager.Instance.StartTransaction(OpcUaResources.ImportProcessingBlockCsvFile))
                    {
                        wholeAction();
                        transaction.Commit();
                    }
                },
                addActionDispatcher);
        }

        #endregion
    }
}
