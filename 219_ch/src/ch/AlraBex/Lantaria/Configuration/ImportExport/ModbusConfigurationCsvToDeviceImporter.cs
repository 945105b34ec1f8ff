/*
 * Imports Modbus processing blocks and their data entities from a CSV file into a device's set of
 * blocks, in two phases. ValidateAndLoadFile reads the file line by line, parses each valid line
 * into a block and an entity, and adds uniqueness messages to the results list.
 * ImportLoadedElements then walks the parsed blocks and either merges each one into an existing
 * block with the same name or hands it to the add-block callback. DuplicatesExistingNodes decides
 * which path is taken: when it is true, name matching is skipped and every parsed block is added
 * as new. Both phases stop on cancellation and swallow exceptions raised after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.ImportExport
{
    public class ModbusConfigurationCsvToDeviceImporter : ModbusConfigurationCsvImporter
    {
        #region Static Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger("ModbusConfigurationCsvToDeviceImporter");

        #endregion

        #region Fields

        /// <summary>
        /// These callbacks report new blocks and new entities to the caller, and the entity
        /// callback also gets the existing block the entity joined. Neither callback runs when a
        /// parsed item overwrites an existing one of the same name.
        /// </summary>
        private readonly Action<ModbusProcessingBlock> _addProcessingBlockDelegate;
        private readonly Action<ModbusProcessingBlock, ModbusDataEntity> _addDataEntityDelegate;

        /// <summary>
        /// These are the blocks already on the device, matched by Name in both phases. The sequence
        /// is enumerated again on every lookup, several times per line.
        /// </summary>
        private readonly IEnumerable<ModbusProcessingBlock> _existingProcessingBlocks;

        #endregion

        #region Constructors

        public ModbusConfigurationCsvToDeviceImporter(string filePath, Action<ModbusProcessingBlock> addProcessingBlockDelegate, Action<ModbusProcessingBlock, ModbusDataEntity> addDataEntityDelegate, IEnumerable<ModbusProcessingBlock> existingProcessingBlocks, IIdProvider idProvider, char delimiter, Encoding fileEncoding, bool duplicatesExistingNodes)
            : base(filePath, idProvider, delimiter, fileEncoding, duplicatesExistingNodes)
        {
            _addProcessingBlockDelegate = addProcessingBlockDelegate;
            _addDataEntityDelegate = addDataEntityDelegate;
            _existingProcessingBlocks = existingProcessingBlocks;
        }

        #endregion

        #region Methods

        protected override void ValidateAndLoadFile(List<CsvResultInfo> results)
        {
            try
            {
                // ReadLine is only called while the import is not cancelled, and the loop ends
                // when it returns false. Lines that fail the reader's validity check are skipped
                // without parsing.
                while (!IsCancelled && ReadLine(results))
                {
                    if (Reader.IsCurrentLineValid)
                    {
                        // newProcessingBlock is true only for the line that first introduces a
                        // block in the file, so the block-name check against the device adds one
                        // message per block, not one per line.
                        var importedProcessingBlock = ParseProcessingBlock(out var newProcessingBlock, results, _existingProcessingBlocks);

                        if (newProcessingBlock)
                        {
                            CheckProcessingBlockUniqueness(importedProcessingBlock, results);
                        }

                        ModbusProcessingBlock existingProcessingBlock = null;

                        // When duplicating, existingProcessingBlock stays null, so no entity
                        // uniqueness check runs against device blocks.
                        if (!DuplicatesExistingNodes)
                        {
                            existingProcessingBlock = _existingProcessingBlocks.FirstOrDefault(pb => pb.Name == importedProcessingBlock.Name);
                        }

                        var parsedEntity = ParseDataEntity(importedProcessingBlock, existingProcessingBlock);

                        if (existingProcessingBlock != null)
                        {
                            // Entity names are checked only against a block that will be updated
                            // in place.
                            CheckDataEntityUniqueness(existingProcessingBlock, parsedEntity, results, "Modbus");
                        }
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                // InvalidOperationException is logged even after cancellation and is rethrown only
                // if the import was not cancelled, so an error raised after cancelling ends the
                // load quietly.
                _logger.Error(ex);
                if (!IsCancelled)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                // Any other exception is rethrown without logging unless the import was cancelled.
                if (!IsCancelled)
                {
                    throw;
                }
            }
        }

        protected override void ImportLoadedElements()
        {
            var totalElements = DataEntitiesCount;
            // This is a float so the division below is not integer division. With 200 entities in
            // total and a first block of 50, progress is 50 / 200 * 100 = 25.
            float currentlyImportedElements = 0;

            try
            {
                foreach (var item in ParsedProcessingBlocks.Select(p => p.Value))
                {
                    // Each dictionary value pairs the parsed block (Item1) with the value-presence
                    // record (Item2) that Update needs.
                    var parsedProcessingBlock = (ModbusProcessingBlock)item.Item1;
                    // Cancellation is checked before each block, so blocks already merged or added
                    // before it stay in place.
                    if (IsCancelled)
                    {
                        return;
                    }

                    ModbusProcessingBlock existingProcessingBlock = null;

                    if (!DuplicatesExistingNodes)
                    {
                        existingProcessingBlock = _existingProcessingBlocks.FirstOrDefault(pb => pb.Name == parsedProcessingBlock.Name);
                    }

                    if (existingProcessingBlock != null)
                    {
                        // Block-level values are applied first, then entities are merged by name.
                        Update(existingProcessingBlock, parsedProcessingBlock, (ModbusProcessingBlockValuePresences)item.Item2);

                        foreach (var importedModbusDataEntity in parsedProcessingBlock.Entities)
                        {
                            var existingEntity = existingProcessingBlock.Entities.FirstOrDefault(e => e.Name == importedModbusDataEntity.Name);
                            if (existingEntity != null)
                            {
                                // A same-named entity is overwritten in place and the callback is
                                // skipped, because nothing new was added.
                                existingEntity.CopyFrom(importedModbusDataEntity, true);
                                continue;
                            }

                            // The new entity is attached to the existing block before the callback
                            // is told about it.
                            existingProcessingBlock.AddChild(importedModbusDataEntity);
                            _addDataEntityDelegate(existingProcessingBlock, importedModbusDataEntity);
                        }
                    }
                    else
                    {
                        // An unmatched block goes to the callback whole, with its parsed entities
                        // already inside it.
                        _addProcessingBlockDelegate(parsedProcessingBlock);
                    }

                    currentlyImportedElements += parsedProcessingBlock.Entities.Count;

                    // Progress grows by each block's entity count, not by the number of blocks.
                    NotifyProgressChanged((int)Math.Round(currentlyImportedElements / totalElements * 100));
                }
            }
            catch (InvalidOperationException ex)
            {
                _logger.Error(ex);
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

        private void CheckProcessingBlockUniqueness(ModbusProcessingBlock processingBlock, ICollection<CsvResultInfo> results)
        {
            if (_existingProcessingBlocks.Any(pb => pb.Name.Equals(processingBlock.Name)))
            {
                // When duplicating, a clash is a Warning because a second block with the same name
                // will be created. Otherwise it is Information, because the existing block will be
                // updated.
                if (DuplicatesExistingNodes)
                {
                    results.Add(new CsvResultInfo(string.Format(Properties.Resources.ModbusImport_NameWasAlreadyExistingDuplicate, processingBlock.Name), Result.Warning, "ModbusImport", Reader.CurrentLineNumber));  
                }
                else
                {
                    results.Add(new CsvResultInfo(string.Format(Properties.Resources.ModbusImport_NameWasAlreadyExistingUpdate, processingBlock.Name), Result.Information, "ModbusImport", Reader.CurrentLineNumber));
                }
            }
        }
        #endregion
    }
}
