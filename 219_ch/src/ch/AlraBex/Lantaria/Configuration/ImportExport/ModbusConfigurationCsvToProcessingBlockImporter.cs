/*
 * Imports Modbus data entities from a CSV file into one given processing block instead of a whole
 * device. The file may describe only a single block: ValidateAndLoadFile reports an error as soon
 * as a second block appears. ImportLoadedElements then takes that one parsed block, copies its
 * values onto the target block with Update, and either overwrites same-named entities or adds new
 * ones and reports each through the callback. Both phases work against the same target block and
 * stop when cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Properties;

namespace ch.AlraBex.Lantaria.Configuration.ImportExport
{
    public class ModbusConfigurationCsvToProcessingBlockImporter : ModbusConfigurationCsvImporter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("ModbusConfigurationCsvToProcessingBlockImporter");

        private readonly ModbusProcessingBlock _relatedProcessingBlock;
        private readonly Action<ModbusDataEntity> _addDataEntityDelegate;

        public ModbusConfigurationCsvToProcessingBlockImporter(string filePath, ModbusProcessingBlock modbusProcessingBlock, Action<ModbusDataEntity> addDataEntityDelegate, char delimiter, Encoding fileEncoding, bool duplicatesExistingNodes)
            : base(filePath, new Common.Configuration.IdProvider(), delimiter, fileEncoding, duplicatesExistingNodes)
        {
            _relatedProcessingBlock = modbusProcessingBlock;
            _addDataEntityDelegate = addDataEntityDelegate;
        }

        protected override void ValidateAndLoadFile(List<CsvResultInfo> results)
        {
            try
            {
                while (!IsCancelled && ReadLine(results))
                {
                    if (Reader.IsCurrentLineValid)
                    {
                        // Passing null for the existing blocks means parsing is not matched
                        // against any device blocks.
                        var importedProcessingBlock = ParseProcessingBlock(out var newProcessingBlock, results, null);
                        if (newProcessingBlock)
                        {
                            // This check runs only when a new block starts, so the error is
                            // reported on the line that introduced the extra block. For example, a
                            // third block yields a message with the count 3.
                            CheckProcessingBlock(results);
                        }
                        var parsedEntity = ParseDataEntity(importedProcessingBlock, _relatedProcessingBlock);
                        // Every entity is checked against the target block, whether or not
                        // duplicates are requested.
                        CheckDataEntityUniqueness(_relatedProcessingBlock, parsedEntity, results, "Modbus1");
                    }                    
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

        protected override void ImportLoadedElements()
        {
            try
            {
                // Single throws InvalidOperationException when there are zero or several parsed
                // blocks. That exception is caught below, logged and rethrown, so nothing is imported.
                var processingBlockToParse = ParsedProcessingBlocks.Single().Value;

                // The target block takes the block-level values read from the file before its
                // entities are merged.
                Update(_relatedProcessingBlock, (ModbusProcessingBlock)processingBlockToParse.Item1, (ModbusProcessingBlockValuePresences)processingBlockToParse.Item2);

                float currentlyImportedItems = 0;

                foreach (var importedModbusDataEntity in processingBlockToParse.Item1.Entities.Select(e => (ModbusDataEntity)e))
                {
                    // Cancellation is checked before each entity, and entities already merged stay
                    // in place.
                    if (IsCancelled)
                    {
                        return;
                    }

                    ModbusDataEntity existingEntity = null;

                    // When duplicating, existingEntity stays null, so every entity is added even
                    // if its name already exists.
                    if (!DuplicatesExistingNodes)
                    {
                        existingEntity = _relatedProcessingBlock.Entities.FirstOrDefault(e => e.Name == importedModbusDataEntity.Name);
                    }

                    if (existingEntity != null)
                    {
                        existingEntity.CopyFrom(importedModbusDataEntity, true);
                    }
                    else
                    {
                        _relatedProcessingBlock.AddChild(importedModbusDataEntity);
                        _addDataEntityDelegate(importedModbusDataEntity);
                    }

                    currentlyImportedItems++;

                    // With 3 entities, progress after each one is round(33.3) = 33, then 67, then
                    // 100. The float counter keeps the division from truncating.
                    NotifyProgressChanged((int)Math.Round(currentlyImportedItems / processingBlockToParse.Item1.Entities.Count() * 100));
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

        private void CheckProcessingBlock(ICollection<CsvResultInfo> results)
        {
            // The count already includes the block just started, so a value above 1 means the file
            // names more than one block.
            var numberOfParsedProcessingBlocks = ParsedProcessingBlocks.Count;
            if (numberOfParsedProcessingBlocks > 1)
            {
                results.Add(new CsvResultInfo(string.Format(Properties.Resources.ModbusImport_ToManyProcessingBlock, numberOfParsedProcessingBlocks), Result.Error, "ModbusImport", Reader.CurrentLineNumber));
            }
        }
    }
}
