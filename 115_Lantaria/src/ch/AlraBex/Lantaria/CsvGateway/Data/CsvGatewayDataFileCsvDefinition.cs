/*
 * Builds the column layout for gateway data files. The first column is the timestamp, parsed with
 * the configured pattern and time zone. After it come the field definitions that the reader
 * factory manager returns for every entity in every processing block.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils.Csv.DataItemCsvReader;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.CsvGateway.Data
{
    public class CsvGatewayDataFileCsvDefinition : CsvDefinition
    {
        public SimpleCsvFieldDefinition<DateTime> TimestampDefinition { get; }

        public CsvGatewayDataFileCsvDefinition(Configuration.CsvGateway csvGateway)
        {
            TimestampDefinition = new SimpleCsvFieldDefinition<DateTime>(
                csvGateway.TimestampColumn,
                new TimeStampCsvColumnDefinition(csvGateway.TimestampColumn,
                    true,
                    DateTime.MinValue, csvGateway.TimestampPattern, csvGateway.TimeZone));
            // The timestamp is registered before any entity column, so the reader can look it up
            // by its system name.
            Register(TimestampDefinition);

            RegisterColumnsForEachDataEntity(csvGateway);
        }

        private void RegisterColumnsForEachDataEntity(ch.AlraBex.Lantaria.CsvGateway.Configuration.CsvGateway csvGateway)
        {
            // Entities from all processing blocks are flattened into one sequence, so one
            // gateway's columns span all of its blocks.
            csvGateway.ProcessingBlocks.SelectMany(pb => pb.Entities).ForEach(e =>
            {
                DataItemCsvReaderFactoryManager.Instance.GetCsvFieldDefinition(e).ForEach(d => Register(d));
            });
        }
    }
}
