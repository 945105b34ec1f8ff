/*
 * Imports CSV rows into a device's processing blocks in two phases. ValidateAndLoadFile reads each
 * valid line, parses a processing block and a data entity from it, and adds findings to the
 * results list. ImportLoadedElements then walks ParsedProcessingBlocks: it merges each one into an
 * existing block of the same name, or hands it to the add-block delegate. DuplicatesExistingNodes
 * decides the path. When false, name matches are merged. When true, no existing block is looked
 * up, so every parsed block is added as new. Both phases stop when cancelled, and they swallow
 * exceptions only if the run was cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Opc.Properties;
using Resources = ch.AlraBex.Lantaria.Opc.Properties.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Opc.ImportExport
{
    public class OpcConfigurationCsvToDeviceImporter : OpcConfigurationCsvImporter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcConfigurationCsvToDeviceImporter));
        /// <summary>
        /// Called once for each parsed block that matches no existing block; it receives the whole
        /// block together with its entities.
        /// </summary>
        private readonly Action<OpcProcessingBlock> _addProcessingBlockDelegate;
        /// <summary>
        /// Called after an imported entity has been attached to an existing block, so the caller
        /// learns of entities merged into blocks it already holds.
        /// </summary>
        private readonly Action<OpcProcessingBlock, OpcDataEntity> _addDataEntityDelegate;
        /// <summary>
        /// Searched by name on every valid line and again for every parsed block during import, so
        /// it is enumerated many times.
        /// </summary>
        private readonly IEnumerable<OpcProcessingBlock> _existingProcessingBlocks;

        /// <summary>
        /// Passes false as the last base argument; the processing-block importer passes its
        /// newAlarmFormat flag in that position.
        /// </summary>
        public OpcConfigurationCsvToDeviceImporter(string filePath, Action<OpcProcessingBlock> addProcessingBlockDelegate, Action<OpcProcessingBlock, OpcDataEntity> addDataEntityDelegate,
            IEnumerable<OpcProcessingBlock> existingProcessingBlocks, char delimiter, System.Text.Encoding fileEncoding, bool duplicatesExistingNodes)
            : base(filePath, delimiter, fileEncoding, duplicatesExistingNodes, false)
        {
            _addProcessingBlockDelegate = addProcessingBlockDelegate;
            _addDataEntityDelegate = addDataEntityDelegate;
            _existingProcessingBlocks = existingProcessingBlocks;
        }

        protected override void ValidateAndLoadFile(List<CsvResultInfo> results)
        {
            try
            {
                while (!IsCancelled && ReadLine(results))
                {
                    if (Reader.IsCurrentLineValid)
                    {
                        bool isComplete;
                        // Gets the block described by this line; isComplete gates the uniqueness
                        // check, so name conflicts are only reported for fully parsed blocks.
                        var importedProcessingBlock = ParseProcessingBlock(out isComplete, results, _existingProcessingBlocks);
                        if (isComplete)
                        {
                            CheckProcessingBlockUniqueness(importedProcessingBlock, results);
                        }

                        OpcProcessingBlock existingProcessingBlock = null;
                        // With duplication on, the lookup is skipped: the entity is parsed without
                        // an existing block, and no entity-uniqueness check runs.
                        if (!DuplicatesExistingNodes)
                        {
                            // Matches by case-sensitive, ordinal string equality and takes the
                            // first hit if several existing blocks share the name.
                            existingProcessingBlock = _existingProcessingBlocks.FirstOrDefault(pb => pb.Name == importedProcessingBlock.Name);

                        }

                        var importedDataEntity = ParseDataEntity(importedProcessingBlock, existingProcessingBlock);
                        if (existingProcessingBlock != null)
                        {
                            // Entity conflicts are only checked when the line merges into an
                            // existing block, and they are reported against the value-group port
                            // column.
                            base.CheckDataEntityUniqueness(existingProcessingBlock, importedDataEntity, results, OpcConfigurationCsvExporter.ExportedPbValueGroupPortColumnHeader);
                        }
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                // An InvalidOperationException is logged and ends loading; unless the run was
                // cancelled it is then rethrown.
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
            // Progress is measured in data entities rather than blocks, so a large block moves the
            // bar further.
            int totalDataEntitiesCount = DataEntitiesCount;
            // Kept as float so the progress division is fractional; with ints, 50 / 200 would give
            // 0 instead of 0.25.
            float currentDataEntitiesCount = 0f;

            try
            {
                // Each value is a pair: Item1 is the parsed block and Item2 records which of its
                // values were present in the CSV.
                var opcTuples = ParsedProcessingBlocks.Select(p => p.Value);
                foreach (var entry in opcTuples)
                {
                    var parsedProcessingBlock = (OpcProcessingBlock)entry.Item1;
                    // Checked before touching each block, so blocks imported before cancellation
                    // stay imported.
                    if (IsCancelled)
                    {
                        return;
                    }

                    OpcProcessingBlock existingProcessingBlock = null;
                    if (!DuplicatesExistingNodes)
                    {                        
                        existingProcessingBlock = _existingProcessingBlocks.FirstOrDefault(pb => pb.Name == parsedProcessingBlock.Name);
                    }

                    if (existingProcessingBlock != null)
                    {
                        // Update is given the presences so it can apply only the attributes the
                        // CSV supplied.
                        Update(existingProcessingBlock, parsedProcessingBlock, (OpcProcessingBlockValuePresences)entry.Item2);

                        foreach(var importedOpcDataEntity in parsedProcessingBlock.Entities)
                        {
                            // Entities are matched by name within the existing block; a match is
                            // overwritten and no match is appended.
                            var existingOpcDataEntity = existingProcessingBlock.Entities.FirstOrDefault(e => e.Name == importedOpcDataEntity.Name);

                            if (existingOpcDataEntity != null)
                            {
                                existingOpcDataEntity.CopyFrom(importedOpcDataEntity, true);
                            }
                            else
                            {
                                // Add new data entity

                                existingProcessingBlock.AddChild(importedOpcDataEntity);
                                // The child is attached before the delegate runs, so the callback
                                // sees the entity already in its block.
                                _addDataEntityDelegate(existingProcessingBlock, importedOpcDataEntity);
                            }
                        }
                    }
                    else
                    {
                        // Add all new processing block
                        _addProcessingBlockDelegate(parsedProcessingBlock);
                    }
                    // Example: with 200 entities in total, a block of 50 entities raises the count
                    // to 50, giving round(50 / 200 * 100) = 25 percent.
                    currentDataEntitiesCount += parsedProcessingBlock.Entities.Count;

                    NotifyProgressChanged((int)Math.Round(currentDataEntitiesCount / totalDataEntitiesCount * 100));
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
        /// Only reports conflicts and changes nothing. A name already in use gives a Warning when
        /// duplicating, because a second block with that name will be added. When updating, it
        /// gives SuccessWithDifferences, because the existing block will be overwritten. Both are
        /// reported against the name column and the current line number.
        /// </summary>
        private void CheckProcessingBlockUniqueness(OpcProcessingBlock processingBlock, ICollection<CsvResultInfo> results)
        {
            if (_existingProcessingBlocks.Any(pb => pb.Name.Equals(processingBlock.Name)))
            {
                if (DuplicatesExistingNodes)
                {
                    results.Add(new CsvResultInfo(string.Format(global::ch.AlraBex.Lantaria.Opc.Properties.Resources.OpcImport_NameWasAlreadyExistingDuplicate, processingBlock.Name), Result.Warning,
                        OpcConfigurationCsvExporter.ExportedPbNameColumnHeader, Reader.CurrentLineNumber));
                }
                else
                {
                    results.Add(new CsvResultInfo(string.Format(global::ch.AlraBex.Lantaria.Opc.Properties.Resources.OpcImport_NameWasAlreadyExistingUpdate, processingBlock.Name), Result.SuccessWithDifferences,
                        OpcConfigurationCsvExporter.ExportedPbNameColumnHeader, Reader.CurrentLineNumber));
                }
            }
        }
    }
}
