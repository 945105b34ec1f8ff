/*
 * Imports a CSV configuration file into one existing CSV gateway processing block.
 * ValidateAndLoadFile reads each valid line, parses a block and a data entity from it and records
 * warnings in the results list. ImportLoadedElements takes the one block held in
 * ParsedProcessingBlocks, copies its settings onto the target block and merges its entities. An
 * entity whose name matches an existing one is updated in place, unless duplicates are requested;
 * otherwise it is added as a child and passed to the delegate. Both phases stop looping on
 * cancellation and rethrow exceptions unless cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.CsvGateway.Properties;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public class CsvGatewayConfigurationCsvToProcessingBlockImporter : CsvGatewayConfigurationCsvImporter
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Csv Gateway");

        /// <summary>
        /// Target of the import: entity lookups, uniqueness checks and the final Update all run
        /// against this block.
        /// </summary>
        private readonly CsvGatewayProcessingBlock _relatedProcessingBlock;
        /// <summary>
        /// Called only for entities added as new children, never for those merged into an existing
        /// entity.
        /// </summary>
        private readonly Action<CsvGatewayDataEntity> _addDataEntityDelegate;


        public CsvGatewayConfigurationCsvToProcessingBlockImporter(string filePath,
                                                                   CsvGatewayProcessingBlock opcProcessingBlock,
                                                                   Action<CsvGatewayDataEntity> addDataEntityDelegate,
                                                                   char delimiter,
                                                                   System.Text.Encoding fileEncoding,
                                                                   bool duplicatesExistingNodes) : base(filePath, delimiter, fileEncoding, duplicatesExistingNodes)
        {
            _relatedProcessingBlock = opcProcessingBlock;
            _addDataEntityDelegate = addDataEntityDelegate;
        }


        protected override void ValidateAndLoadFile(List<CsvResultInfo> results)
        {
            try
            {
                // Stops when cancelled or when ReadLine returns anything but true; lines the
                // reader marks invalid are skipped unparsed.
                while (!IsCancelled && ReadLine(results) == true)
                {
                    if (Reader.IsCurrentLineValid == true)
                    {
                        // The block count is checked only when error is set, but the data entity
                        // is still parsed and checked for uniqueness either way.
                        var parsedProcessingBlock = ParseProcessingBlock(out var error, results, null);

                        if (error == true)
                        {
                            CheckProcessingBlock(results);
                        }

                        var exportableDataEntity = ParseDataEntity(parsedProcessingBlock, _relatedProcessingBlock);
                        CheckDataEntityUniqueness(_relatedProcessingBlock, exportableDataEntity, results, BusCsvWrapperConstants.ParsingIntegrity);
                    }
                }
            }
            catch (InvalidOperationException e)
            {
                // Logged before the cancellation check, so it is recorded even when cancellation
                // swallows it.
                _logger.Error(e);
                if (IsCancelled == false)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                // Other exceptions are not logged; they too are swallowed only when the import has
                // been cancelled.
                if (IsCancelled == false)
                {
                    throw;
                }
            }
        }

        protected override void ImportLoadedElements()
        {
            try
            {
                // Single throws InvalidOperationException when zero or several blocks were parsed,
                // which the handler below logs and rethrows, abandoning the import.
                var parsedBlock = ParsedProcessingBlocks.Single().Value;

                // Item1 is cast to the gateway block and Item2 to its value presences; a block of
                // another type throws InvalidCastException, which is rethrown unless cancelled.
                Update(_relatedProcessingBlock, (CsvGatewayProcessingBlock)parsedBlock.Item1, (CsvGatewayProcessingBlockValuePresences)parsedBlock.Item2);

                // Counted once, before the loop, to scale the progress percentage.
                var dataEntitiesCount = parsedBlock.Item1.Entities.Count();

                // A float counter makes i / dataEntitiesCount divide in floating point; for
                // example the first of 8 entities reports Math.Round(12.5), which is 12 under the
                // default round-to-even rule.
                var i = 0F;
                foreach (var importedCsvGatewayDataEntity in parsedBlock.Item1.Entities.Select(e => (CsvGatewayDataEntity)e))
                {
                    // Breaking out leaves the block settings and all earlier entities already
                    // applied.
                    if (IsCancelled == true)
                    {
                        break;
                    }

                    CsvGatewayDataEntity existingEntity = null;

                    // When duplicates are requested no lookup is made, so every imported entity is
                    // added as a new child even if its name already exists.
                    if (DuplicatesExistingNodes == false)
                    {
                        existingEntity = _relatedProcessingBlock.Entities.FirstOrDefault(e => e.Name == importedCsvGatewayDataEntity.Name);
                    }

                    if (existingEntity != null)
                    {
                        // The existing entity keeps its place in the block and takes the imported
                        // values.
                        existingEntity.CopyFrom(importedCsvGatewayDataEntity, true);
                    }
                    else
                    {
                        // Added to the block before the delegate is told about it.
                        _relatedProcessingBlock.AddChild(importedCsvGatewayDataEntity);

                        _addDataEntityDelegate(importedCsvGatewayDataEntity);
                    }

                    ++i;
                    NotifyProgressChanged((int)Math.Round(i / dataEntitiesCount * 100));
                }                
            }
            catch (InvalidOperationException e)
            {
                _logger.Error(e);
                if (IsCancelled == false)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                if (IsCancelled == false)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Adds a warning with the count at the reader's current line when more than one block has
        /// been parsed; with zero or one block it adds nothing.
        /// </summary>
        private void CheckProcessingBlock(ICollection<CsvResultInfo> results)
        {
            var processingBlocksCount = ParsedProcessingBlocks.Count;
            if (processingBlocksCount > 1)
            {
                results.Add(new CsvResultInfo(string.Format(Properties.Resources.Import_TooManyProcessingBlock, processingBlocksCount),
                                              Result.Warning, BusCsvWrapperConstants.ParsingIntegrity, Reader.CurrentLineNumber));
            }
        }
    }
}
