using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.CsvGateway.Properties;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    /// <summary>
    /// A class with the ability to import measurement configuration list from a CSV file
    /// </summary>
    public class CsvGatewayConfigurationCsvToGatewayImporter : CsvGatewayConfigurationCsvImporter
    {
        #region Fields
        private static readonly Logger _logger = LoggerProvider.GetLogger("CsvGatewayConfigurationCsvToGatewayImporter");
        private readonly Action<CsvGatewayProcessingBlock> _addProcessingBlockDelegate;
        private readonly Action<CsvGatewayProcessingBlock, CsvGatewayDataEntity> _addDataEntityDelegate;
        private readonly IEnumerable<CsvGatewayProcessingBlock> _existingProcessingBlocks;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CsvGatewayConfigurationCsvToGatewayImporter"/> class.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="addProcessingBlockDelegate">The add processing block delegate.</param>
        /// <param name="addDataEntityDelegate">The add data entity delegate.</param>
        /// <param name="existingProcessingBlocks">The existing processing blocks.</param>
        /// <param name="delimiter">The delimiter.</param>
        /// <param name="fileEncoding">The file encoding.</param>
        /// <param name="duplicatesExistingNodes">if set to <c>true</c> [duplicates existing nodes].</param>
        public CsvGatewayConfigurationCsvToGatewayImporter(String filePath,
                                            Action<CsvGatewayProcessingBlock> addProcessingBlockDelegate,
                                            Action<CsvGatewayProcessingBlock, CsvGatewayDataEntity> addDataEntityDelegate,
                                            IEnumerable<CsvGatewayProcessingBlock> existingProcessingBlocks,
                                            Char delimiter,
                                            Encoding fileEncoding,
                                            Boolean duplicatesExistingNodes)  : base(filePath,delimiter,fileEncoding,duplicatesExistingNodes)
        {
            _addProcessingBlockDelegate = addProcessingBlockDelegate;
            _addDataEntityDelegate = addDataEntityDelegate;
            _existingProcessingBlocks = existingProcessingBlocks;
        }

        /// <summary>
        /// Only parses and validates. Nothing is added to the configuration here; that happens in
        /// ImportLoadedElements.
        /// </summary>
        protected override void ValidateAndLoadFile(List<CsvResultInfo> results)
        {
            try
            {
                // during initial screening, the contents of the file are checked for validity, and the results
                // are tabulated to be shown to the user
                while (!IsCancelled && ReadLine(results))
                {
                    // Lines that fail to parse are skipped here; their errors were already added
                    // to results by the reader.
                    if (Reader.IsCurrentLineValid)
                    {
                        // at this point the required columns seem to have been available, and validated
                        // values are available via the CsvReader class, which need to be converted to
                        // processing blocks and data entities
                        Boolean importedProcessingBlockIsValid;
                        CsvGatewayProcessingBlock importedProcessingBlock = ParseProcessingBlock(out importedProcessingBlockIsValid,
                                                                             results,
                                                                             _existingProcessingBlocks);

                        //Check for duplicities only if parsing was successful
                        if (importedProcessingBlockIsValid)
                        {
                            CheckProcessingBlockUniqueness(importedProcessingBlock, results);
                        }

                        CsvGatewayProcessingBlock existingProcessingBlock = null;

                        //If existing nodes are not doubled, try to retreive new imported one from the existing ones
                        if (!DuplicatesExistingNodes)
                        {
                            // Matching is by exact name. With duplication on, no existing block is
                            // looked up and every imported block is treated as new.
                            existingProcessingBlock = _existingProcessingBlocks.FirstOrDefault(pb => pb.Name == importedProcessingBlock.Name);
                        }

                        CsvGatewayDataEntity importedDataEntity = ParseDataEntity(importedProcessingBlock,
                                                                       existingProcessingBlock);

                        //Check for duplicities only if an existing processing block was found
                        if ((existingProcessingBlock != null))
                        {
                            // Entity names are only checked against an existing block of the same
                            // name; a new block has no stored entities to clash with.
                            CheckDataEntityUniqueness(existingProcessingBlock,
                                                      importedDataEntity, 
                                                      results,
                                                      Properties.Resources.Import_DataEntityNameWasAlreadyExisting);
                        }
                    }
                }
            }
            catch (InvalidOperationException ex)
            {
                // An InvalidOperationException is logged and ends the screening; unless the run
                // was cancelled it is then rethrown so the screening is not taken as complete.
                _logger.Error(ex);
                if (!IsCancelled)
                {
                    throw;
                }
            }
            catch (Exception)
            {
                // Any other exception is ignored once cancelled, because cancelling can break the
                // read; otherwise it is rethrown.
                if (!IsCancelled)
                {
                    throw;
                }
            }
        }

        protected override void ImportLoadedElements()
        {
            // The progress total counts data entities, not blocks, because progress goes up by
            // each block's entity count.
            var totalCount = this.DataEntitiesCount;
            // This is a Single so the division below is done in floating point and not integer
            // division.
            Single countSofar = 0;

            try
            {
                foreach (var parsedEntry in this.ParsedProcessingBlocks.Select(p => p.Value))
                {
                    CsvGatewayProcessingBlock parsedProcessingBlock = (CsvGatewayProcessingBlock)parsedEntry.Item1;

                    if (IsCancelled)
                    {
                        // Cancelling stops between blocks; blocks already added or updated stay in
                        // the configuration.
                        return;
                    }

                    CsvGatewayProcessingBlock existingProcessingBlock = null;

                    //If existing node are not doubled, zet a reference to an existing processing block with the same name of the imported one
                    if (!this.DuplicatesExistingNodes)
                    {
                        existingProcessingBlock = this._existingProcessingBlocks.FirstOrDefault(pb => pb.Name == parsedProcessingBlock.Name);
                    }

                    if (existingProcessingBlock != null)
                    {
                        // the processing block is existing in configuration
                        // if the _duplicateExistingNodes = false, the configuration is updated
                        // otherwise it is not imported

                        Update(existingProcessingBlock, parsedProcessingBlock, (CsvGatewayProcessingBlockValuePresences)parsedEntry.Item2);

                        foreach (CsvGatewayDataEntity importedCsvGatewayDataEntity in parsedProcessingBlock.Entities)
                        {
                            CsvGatewayDataEntity existingCsvGatewayDataEntity = existingProcessingBlock.Entities.FirstOrDefault(e => e.Name == importedCsvGatewayDataEntity.Name);

                            if (existingCsvGatewayDataEntity != null)
                            {
                                // A matching entity is copied into the existing object so any
                                // references to it stay valid.
                                existingCsvGatewayDataEntity.CopyFrom(importedCsvGatewayDataEntity, true);
                            }
                            else
                            {
                                // The entity is first attached to the existing block, then the
                                // delegate is told about it.
                                existingProcessingBlock.AddChild(importedCsvGatewayDataEntity);
                                this._addDataEntityDelegate(existingProcessingBlock, importedCsvGatewayDataEntity);
                            }
                        }
                    }
                    else
                    {
                        // the processing block is new in configuration
                        this._addProcessingBlockDelegate(parsedProcessingBlock);
                    }

                    countSofar += parsedProcessingBlock.Entities.Count;
                    // Example: after 3 of 8 entities, 3 / 8 * 100 = 37.5 rounds to 38; a total of
                    // 0 gives a non-finite value before the cast.
                    NotifyProgressChanged((Int32)Math.Round((Double)(countSofar / totalCount * 100)));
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

        private void CheckProcessingBlockUniqueness(CsvGatewayProcessingBlock processingBlock,
                                                    ICollection<CsvResultInfo> results)
        {
            // perform additional checks on the data found
            if (_existingProcessingBlocks.Any(pb => pb.Name.Equals(processingBlock.Name)))
            {
                // With duplication on, a name clash is an error; otherwise it is information that
                // the existing block will be updated.
                if (this.DuplicatesExistingNodes)
                {
                    results.Add(new CsvResultInfo(String.Format(Properties.Resources.Import_NameWasAlreadyExistingDuplicate, processingBlock.Name),
                                                  Result.Error,
                                                  CsvGatewayConfigurationCsvDefinition.PROCESSINGBLOCK_NAME,
                                                  this.Reader.CurrentLineNumber));
                }
                else
                {
                    results.Add(new CsvResultInfo(String.Format(Properties.Resources.Import_NameWasAlreadyExistingUpdate, processingBlock.Name),
                                                         Result.Information,
                                                         CsvGatewayConfigurationCsvDefinition.PROCESSINGBLOCK_NAME,
                                                         this.Reader.CurrentLineNumber));
                }
            }
        }
    }
}
