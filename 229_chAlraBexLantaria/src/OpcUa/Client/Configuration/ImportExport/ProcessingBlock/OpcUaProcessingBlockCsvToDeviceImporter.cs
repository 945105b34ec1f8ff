/*
 * Imports processing blocks and their data entities from a CSV file into a device's set of blocks,
 * in two phases. ValidateAndLoadFile reads and parses each line and records findings in results,
 * and ImportLoadedElements then applies the parsed blocks. Unless DuplicatesExistingNodes is set,
 * a parsed block whose name matches an existing block is merged into it: entities with the same
 * name are copied over, and the rest are added and reported through the entity delegate. Any other
 * parsed block is handed whole to the block delegate. Cancellation stops both loops, and
 * exceptions raised once cancelled are swallowed.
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
    public class OpcUaProcessingBlockCsvToDeviceImporter : OpcUaProcessingBlockCsvImporter
    {
        /// <summary>
        /// One static logger shared by all instances; it logs only InvalidOperationException.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(OpcUaProcessingBlockCsvToDeviceImporter));

        /// <summary>
        /// Receives a parsed block, entities included, when no existing block of that name is
        /// merged into; adding it to the device is left to the caller.
        /// </summary>
        private readonly Action<OpcUaProcessingBlock> _addProcessingBlockDelegate;
        /// <summary>
        /// Invoked after a new entity has been attached to an existing block with AddChild, so the
        /// caller can register it.
        /// </summary>
        private readonly Action<OpcUaProcessingBlock, OpcUaDataEntity> _addDataEntityDelegate;
        /// <summary>
        /// Searched by Name on every parsed row and again for every parsed block; a lazy sequence
        /// is re-enumerated on each lookup.
        /// </summary>
        private readonly IEnumerable<OpcUaProcessingBlock> _existingProcessingBlocks;

        /// <summary>
        /// Passes false in the base parameter that the sibling importer fills with its
        /// newAlarmFormat argument.
        /// </summary>
        public OpcUaProcessingBlockCsvToDeviceImporter(string filePath, Action<OpcUaProcessingBlock> addProcessingBlockDelegate, Action<OpcUaProcessingBlock, OpcUaDataEntity> addDataEntityDelegate, IEnumerable<OpcUaProcessingBlock> existingProcessingBlocks, char delimiter, Encoding fileEncoding, bool duplicatesExistingNodes)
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
                // ReadLine receives results so it can record its own findings; the loop ends at
                // end of file or on cancellation.
                while (!IsCancelled && ReadLine(results))
                {
                    // Lines the reader marks invalid are skipped without parsing.
                    if (!(Reader.IsCurrentLineValid))
                    {
                        continue;
                    }

                    var processingBlock = ParseProcessingBlock(out var mustBeChecked, results, _existingProcessingBlocks);
                    // The uniqueness check runs only when the parser sets mustBeChecked, not for
                    // every row.
                    if (mustBeChecked)
                    {
                        CheckProcessingBlockUniqueness(processingBlock, results);
                    }

                    OpcUaProcessingBlock? existingOpcuaProcessingBlock = null;
                    // When duplicates are requested, no existing block is looked up, so the entity
                    // check below is skipped and the block is later added as new.
                    if (!DuplicatesExistingNodes)
                    {
                        existingOpcuaProcessingBlock = _existingProcessingBlocks.FirstOrDefault(pb => pb.Name == processingBlock.Name);
                    }

                    var dataEntity = ParseDataEntity(processingBlock, existingOpcuaProcessingBlock);
                    if (existingOpcuaProcessingBlock != null)
                    {
                        // Entity names are checked only against a block that will be merged into;
                        // "Variants" is the section label attached to each finding.
                        CheckDataEntityUniqueness(existingOpcuaProcessingBlock, dataEntity, results, "Variants");
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                // InvalidOperationException is logged even after cancellation, but it is rethrown
                // only when not cancelled, so a cancelled run ends quietly.
                _logger.Error(e);
                if (!IsCancelled)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                // Other exceptions are not logged here and are dropped once cancelled.
                if (!IsCancelled)
                {
                    throw;
                }
            }
        }

        protected override void ImportLoadedElements()
        {
            var dataEntityCount = DataEntitiesCount;
            // A float, so the progress division is not integer division: after 3 of 8 entities, 3f
            // / 8 * 100 = 37.5, which Math.Round turns into 38.
            var importedDataEntityCount = 0f;

            try
            {
                // Item1 is the parsed block; Item2 is the value-presence object that Update
                // receives along with it.
                foreach (var processingBlockValuePresence in ParsedProcessingBlocks.Select(p => p.Value))
                {
                    var parsedProcessingBlock = (OpcUaProcessingBlock) processingBlockValuePresence.Item1;
                    // Checked once per block; blocks already applied stay imported when the loop
                    // breaks.
                    if (IsCancelled)
                    {
                        break;
                    }

                    OpcUaProcessingBlock? existingOpcuaProcessingBlock = null;
                    if (!DuplicatesExistingNodes)
                    {
                        existingOpcuaProcessingBlock = _existingProcessingBlocks.FirstOrDefault(pb => pb.Name == parsedProcessingBlock.Name);
                    }

                    if (existingOpcuaProcessingBlock != null)
                    {
                        Update(existingOpcuaProcessingBlock, parsedProcessingBlock, (OpcUaProcessingBlockValuePresences) processingBlockValuePresence.Item2);

                        foreach (var importedOpcDataEntity in parsedProcessingBlock.Entities)
                        {
                            var existingOpcDataEntity = existingOpcuaProcessingBlock.Entities.FirstOrDefault(e => e.Name == importedOpcDataEntity.Name);
                            if (existingOpcDataEntity != null)
                            {
                                // A same-named entity is overwritten in place with CopyFrom, so
                                // the delegate is not called for it.
                                existingOpcDataEntity.CopyFrom(importedOpcDataEntity, true);
                            }
                            else
                            {
                                // The entity is attached before the delegate runs, so the delegate
                                // sees it inside the block.
                                existingOpcuaProcessingBlock.AddChild(importedOpcDataEntity);
                                _addDataEntityDelegate(existingOpcuaProcessingBlock, importedOpcDataEntity);
                            }
                        }
                        
                    }
                    else
                    {
                        _addProcessingBlockDelegate(parsedProcessingBlock);
                    }

                    // Progress counts every entity of the block, whether copied, added, or
                    // imported with a new block.
                    importedDataEntityCount += parsedProcessingBlock.Entities.Count;
                    NotifyProgressChanged((int) Math.Round(importedDataEntityCount / dataEntityCount * 100));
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
        /// Adds one finding when the name already exists: an Error when duplicates were requested,
        /// otherwise Information that the block will be updated. Names compare case-sensitively,
        /// just as in the lookups.
        /// </summary>
        private void CheckProcessingBlockUniqueness(OpcUaProcessingBlock processingBlock, ICollection<CsvResultInfo> results)
        {
            if (_existingProcessingBlocks.Any(pb => pb.Name.Equals(processingBlock.Name)))
            {
                if (DuplicatesExistingNodes)
                {
                    results.Add(new CsvResultInfo(
                        string.Format(Resources.OpcUaQualitySeverity_Reserved, processingBlock.Name),
                        Result.Error,
                        "Variants",
                        Reader.CurrentLineNumber));
                }
                else
                {
                    results.Add(new CsvResultInfo(
                        string.Format(Resources.OpcUaImport_ProcessingBlock_NameWasAlreadyExistingUpdate,
                            processingBlock.Name),
                        Result.Information,
                        "Variants", Reader.CurrentLineNumber));
                }
            }
        }
    }
}
