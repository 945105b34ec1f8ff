/*
 * Imports CSV rows into one given processing block. The load phase parses each valid line, flags
 * an error once more than one block has been parsed, and checks each parsed data entity against
 * the target block. The import phase takes the single parsed block, updates the target's
 * attributes from it, then overwrites same-named entities or adds new ones. Optional dispatchers
 * let the caller decide where the whole import runs and where each entity change runs; without
 * them, everything runs inline. Progress is reported after each entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Opc.Properties;
using Resources = ch.AlraBex.Lantaria.Opc.Properties.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Opc.ImportExport
{
    public class OpcConfigurationCsvToProcessingBlockImporter : OpcConfigurationCsvImporter
    {
        private readonly OpcProcessingBlock _relatedProcessingBlock;

        /// <summary>
        /// Optional; invoked only for newly added entities, not for ones overwritten in place.
        /// </summary>
        private readonly Action<OpcDataEntity> _addDataEntityPostActionDelegate;
        /// <summary>
        /// When set, receives the entire import as one action instead of it running inline.
        /// </summary>
        private readonly Action<Action> _wholeActionDispatcher;
        /// <summary>
        /// When set, receives each single entity update or addition as its own action.
        /// </summary>
        private readonly Action<Action> _addActionDispatcher;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcConfigurationCsvToProcessingBlockImporter));

        public OpcConfigurationCsvToProcessingBlockImporter(string filePath, OpcProcessingBlock opcProcessingBlock, Action<OpcDataEntity> addDataEntityPostActionDelegate, 
            char delimiter, System.Text.Encoding fileEncoding, bool duplicatesExistingNodes, bool newAlarmFormat, Action<Action> wholeActionDispatcher = null, Action<Action> addActionDispatcher = null)
            : base(filePath, delimiter, fileEncoding, duplicatesExistingNodes, newAlarmFormat)
        {
            _relatedProcessingBlock = opcProcessingBlock;
            _addDataEntityPostActionDelegate = addDataEntityPostActionDelegate;
            _wholeActionDispatcher = wholeActionDispatcher;
            _addActionDispatcher = addActionDispatcher;
        }

        protected override void ValidateAndLoadFile(List<CsvResultInfo> results)
        {
            try
            {
                while (!IsCancelled && ReadLine(results))
                {
                    if (Reader.IsCurrentLineValid)
                    {
                        var importedProcessingBlock = ParseProcessingBlock(out var isComplete, results);
                        if (isComplete)
                        {
                            // Runs on every complete line, so once a second block appears, each
                            // further complete line adds another error.
                            CheckProcessingBlock(results);
                        }

                        // The target block always serves as the existing block here, whatever
                        // DuplicatesExistingNodes says.
                        var importedDataEntity = ParseDataEntity(importedProcessingBlock, _relatedProcessingBlock);

                        // Unlike the device importer, entity uniqueness is always checked against
                        // the target block.
                        base.CheckDataEntityUniqueness(_relatedProcessingBlock, importedDataEntity, results, OpcConfigurationCsvExporter.ExportedPbValueGroupPortColumnHeader);
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                _logger.Error(e);
                if (!IsCancelled)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                if (!IsCancelled)
                {
                    throw;
                }
            }
        }



        protected override void ImportLoadedElements()
        {
            try
            {
                // Single throws InvalidOperationException when there is no block or more than one,
                // which is caught below, logged and rethrown.
                var entry = ParsedProcessingBlocks.Single().Value;

                // Built as a closure so it can either run directly or be handed to the
                // whole-action dispatcher.
                var importMethod = () =>
                {
                    // update PB attributes
                    Update(_relatedProcessingBlock, (OpcProcessingBlock)entry.Item1, (OpcProcessingBlockValuePresences)entry.Item2);

                    float currentImportedDataEntities = 0f;
                    foreach (var importedOpcDataEntity in entry.Item1.Entities.Select(e => (OpcDataEntity)e))
                    {
                        // The return leaves only this lambda; block attributes and entities
                        // handled before cancellation remain applied.
                        if (IsCancelled)
                        {
                            return;
                        }

                        OpcDataEntity existingOpcDataEntity = null;
                        // With duplication on, existing stays null, so every imported entity is
                        // added as a new child even if its name is already taken.
                        if (!DuplicatesExistingNodes)
                        {
                            existingOpcDataEntity = _relatedProcessingBlock.Entities.FirstOrDefault(e => e.Name == importedOpcDataEntity.Name);
                        }

                        // update existing or add new data entity
                        Action addActionDispatcher = () =>
                        {
                            if (existingOpcDataEntity != null)
                            {
                                existingOpcDataEntity.CopyFrom(importedOpcDataEntity, true);
                            }
                            else
                            {
                                _relatedProcessingBlock.AddChild(importedOpcDataEntity);
                                _addDataEntityPostActionDelegate?.Invoke(importedOpcDataEntity);
                            }
                        };
                        if (_addActionDispatcher != null)
                        {
                            _addActionDispatcher(addActionDispatcher);
                        }
                        else
                        {
                            addActionDispatcher();
                        }

                        currentImportedDataEntities++;

                        // Example: with 4 parsed entities, the first gives round(1 / 4 * 100) = 25
                        // percent and the last gives 100. Count() is re-evaluated on each
                        // iteration.
                        NotifyProgressChanged((int)Math.Round(currentImportedDataEntities / entry.Item1.Entities.Count() * 100));
                    }
                };

                if (_wholeActionDispatcher != null)
                {
                    _wholeActionDispatcher(importMethod);
                }
                else
                {
                    importMethod();
                }
            }
            catch (InvalidOperationException e)
            {
                _logger.Error(e);
                if (!IsCancelled)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                if (!IsCancelled)
                {
                    throw;
                }
            }
        }
        

        /// <summary>
        /// Counts the blocks parsed so far; with 3 blocks, the error message is formatted with 3
        /// and tied to the name column of the current line.
        /// </summary>
        private void CheckProcessingBlock(ICollection<CsvResultInfo> results)
        {
            int currentNrOfProcessingBlocks = ParsedProcessingBlocks.Count;
            if (currentNrOfProcessingBlocks > 1)
            {
                results.Add(new CsvResultInfo(string.Format(global::ch.AlraBex.Lantaria.Opc.Properties.Resources.OpcImport_TooManyProcessingBlock, currentNrOfProcessingBlocks),
                    Result.Error, OpcConfigurationCsvExporter.ExportedPbNameColumnHeader, Reader.CurrentLineNumber));
            }
        }
    }
}
