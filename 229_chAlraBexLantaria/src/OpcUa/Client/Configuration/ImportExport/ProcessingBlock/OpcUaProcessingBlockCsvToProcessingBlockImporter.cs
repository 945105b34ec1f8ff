/*
 * Imports a CSV file into one given processing block. Validation parses every line against that
 * block, warns once more than one block appears, and checks each entity name against the block.
 * The import phase takes the only parsed block, updates the target block's own fields, and then
 * merges each entity by name. Two optional dispatchers let the caller run the whole import, and
 * each entity addition, through its own invoker; without them the work runs inline. Exceptions
 * raised once cancelled are swallowed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.OpcUa.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using Helper = ch.AlraBex.Lantaria.Opc.Common.OpcClientHelper;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.ProcessingBlock
{
    using Resources = ch.AlraBex.Lantaria.OpcUa.Properties.Resources;
    public class OpcUaProcessingBlockCsvToProcessingBlockImporter : OpcUaProcessingBlockCsvImporter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcUaProcessingBlockCsvToProcessingBlockImporter));

        private readonly OpcUaProcessingBlock _relatedProcessingBlock;
        private readonly Action<OpcUaDataEntity> _addDataEntityPostActionDelegate;
        /// <summary>
        /// Wraps the whole ImportProcessingBlock call; null means it runs inline.
        /// </summary>
        private readonly Action<Action> _wholeActionDispatcher;
        /// <summary>
        /// Wraps each AddDataEntity call separately, so it can run inside the whole-action
        /// dispatcher.
        /// </summary>
        private readonly Action<Action> _addActionDispatcher;

        public OpcUaProcessingBlockCsvToProcessingBlockImporter(string filePath, OpcUaProcessingBlock opcUaProcessingBlock, Action<OpcUaDataEntity> addDataEntityPostActionDelegate, char delimiter, Encoding fileEncoding, bool duplicatesExistingNodes, bool newAlarmFormat, Action<Action>? wholeActionDispatcher = null, Action<Action>? addActionDispatcher = null)
            : base(filePath, delimiter, fileEncoding, duplicatesExistingNodes, newAlarmFormat)
        {
            _relatedProcessingBlock = opcUaProcessingBlock;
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
                    if (!Reader.IsCurrentLineValid)
                    {
                        continue;
                    }

                    // Passes null because there is no existing set of blocks to compare with; the
                    // target block is used instead.
                    var processingBlock = ParseProcessingBlock(out var mustBeChecked, results, null);
                    if (mustBeChecked)
                    {
                        // More than one block is reported only as a Warning, so validation can
                        // pass while the import phase then fails at Single.
                        CheckProcessingBlock(results);
                    }

                    var dataEntity = ParseDataEntity(processingBlock, _relatedProcessingBlock);
                    // Unlike the device importer, every row's entity is checked against the target
                    // block.
                    CheckDataEntityUniqueness(_relatedProcessingBlock, dataEntity, results, "Variables");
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
                // Single throws InvalidOperationException when there is no parsed block or more
                // than one. That exception is caught below, logged and rethrown, so nothing is imported
                // in either case.
                var entry = ParsedProcessingBlocks.Single().Value;

                if (_wholeActionDispatcher != null)
                {
                    // If the dispatcher runs the lambda later, exceptions thrown inside it do not
                    // reach the catch blocks below.
                    _wholeActionDispatcher(() => ImportProcessingBlock(entry));
                }
                else
                {
                    ImportProcessingBlock(entry);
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

        private void ImportProcessingBlock(Tuple<IExportableProcessingBlock, IExportableProcessingBlockValuePresences> entry)
        {

            // The block-level fields are updated before any entity, using the parsed values and
            // their presence flags.
            Update(_relatedProcessingBlock, (OpcUaProcessingBlock)entry.Item1, (OpcUaProcessingBlockValuePresences)entry.Item2);

            var importedEntityCount = 0f;
            foreach (var importedOpcDataEntity in entry.Item1.Entities.Select(e => (OpcUaDataEntity)e))
            {
                if (IsCancelled)
                {
                    break;
                }

                // Stays null when duplicates are requested, so AddDataEntity always adds a new
                // child.
                OpcUaDataEntity? existingOpcDataEntity = null;
                if (!DuplicatesExistingNodes)
                {
                    existingOpcDataEntity = _relatedProcessingBlock.Entities.FirstOrDefault(e => e.Name == importedOpcDataEntity.Name);
                }

                if (_addActionDispatcher != null)
                {
                    // Both variables are declared inside the loop body, so a deferred call still
                    // gets this iteration's pair.
                    _addActionDispatcher(() => AddDataEntity(existingOpcDataEntity, importedOpcDataEntity));
                }
                else
                {
                    AddDataEntity(existingOpcDataEntity, importedOpcDataEntity);
                }

                importedEntityCount++;
                // Count() is re-evaluated on each iteration. With 4 entities, the first pass
                // reports 1f / 4 * 100 = 25. When the add dispatcher defers work, this counts
                // queued additions, not finished ones.
                NotifyProgressChanged((int) Math.Round(importedEntityCount / entry.Item1.Entities.Count() * 100));
            }
        }

        /// <summary>
        /// Copies onto a same-named entity, or else adds a new child; only a new child triggers the
        /// optional post-action.
        /// </summary>
        private void AddDataEntity(OpcUaDataEntity? existingOpcDataEntity, OpcUaDataEntity importedOpcDataEntity)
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
        }

        /// <summary>
        /// The count includes the block just parsed, so the warning is added every time this runs
        /// after a second block has appeared.
        /// </summary>
        private void CheckProcessingBlock(ICollection<CsvResultInfo> results)
        {
            var processingBlockCount = ParsedProcessingBlocks.Count;

            if (processingBlockCount > 1)
            {
                results.Add(new CsvResultInfo(
                    string.Format(Resources.OpcUaImport_ProcessingBlock_TooManyProcessingBlock,
                        processingBlockCount),
                    Result.Warning, "Variables", Reader.CurrentLineNumber));
            }
        }
    }
}
