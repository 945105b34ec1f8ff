/*
 * Base class for CSV importers of processing blocks. Subclasses store each parsed block in
 * ParsedProcessingBlocks, and the count properties read their totals from that dictionary. The two
 * helpers add validation messages tied to the reader's current line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Common.Configuration.ImportExport
{
    using Resources = ch.AlraBex.Lantaria.Properties.Resources;
    public abstract class ProcessingBlockConfigurationCsvImporter : ConfigurationCsvImporter
    {
        public int ProcessingBlocksCount => ParsedProcessingBlocks.Count;
        /// <summary>
        /// Sums entities over all parsed blocks, so two blocks holding 3 and 4 entities give 7.
        /// </summary>
        public int DataEntitiesCount => ParsedProcessingBlocks.SelectMany(p => p.Value.Item1.Entities).Count();

        /// <summary>
        /// Item1 is the parsed block and Item2 records its value presences. Subclasses fill the
        /// dictionary, and the counts above read from it.
        /// </summary>
        protected readonly Dictionary<string, Tuple<IExportableProcessingBlock, IExportableProcessingBlockValuePresences>>
            ParsedProcessingBlocks = new Dictionary<string, Tuple<IExportableProcessingBlock, IExportableProcessingBlockValuePresences>>();

        protected ProcessingBlockConfigurationCsvImporter(bool duplicatesExistingNodes) : base(duplicatesExistingNodes)
        {
        }

        /// <summary>
        /// Adds a message only when the block already has an entity whose Name equals the new one.
        /// In duplicate mode that message is a Warning, and in update mode it is
        /// SuccessWithDifferences.
        /// </summary>
        protected void CheckDataEntityUniqueness(IExportableProcessingBlock relatedProcessingBlock, DataEntity dataEntity, ICollection<CsvResultInfo> results, string dataEntityColumnName)
        {
            if (relatedProcessingBlock.Entities.Any(e => e.Name.Equals(dataEntity.Name)))
            {
                if (DuplicatesExistingNodes)
                {
                    results.Add(new CsvResultInfo(
                        string.Format(Resources.Import_DataEntityNameWasAlreadyExistingDuplicate, dataEntity.Name),
                        Result.Warning,
                        dataEntityColumnName,
                        Reader.CurrentLineNumber));
                }
                else
                {
                    results.Add(new CsvResultInfo(
                        string.Format(Resources.Import_DataEntityNameWasAlreadyExistingUpdate, dataEntity.Name),
                        Result.SuccessWithDifferences,
                        dataEntityColumnName,
                        Reader.CurrentLineNumber));
                }
            }
        }

        protected void AddMatchingProcessingBlockDifferentValueResult<T>(SimpleCsvFieldDefinition<T> definition, string processingBlockName, T matchedValue, T otherValue, ICollection<CsvResultInfo> results)
        {
            // Both values go through the column definition's ToString, so the warning shows them
            // in the column's own text form.
            var valueToString = definition.ColumnDefinition.ToString(matchedValue);
            var otherValueToString = definition.ColumnDefinition.ToString(otherValue);
            results.Add(new CsvResultInfo(
                string.Format(Resources.Import_MatchingProcessingBlockDifferentValue, processingBlockName, valueToString, otherValueToString),
                Result.Warning,
                definition.ColumnDefinition.FileColumnName,
                Reader.CurrentLineNumber));
        }
    }
}
