/*
 * Reads a gateway data file line by line and turns each valid line into data items through the
 * reader factory manager. On the first successful read, the file header must share at least one
 * column name with the requested entities, ignoring case. If it does not, reading stops. Each line
 * then needs a parseable timestamp before its entities are parsed. A line that fails is logged,
 * and Read still returns true for it.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Configuration.Utils.Csv.DataItemCsvReader;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;

namespace ch.AlraBex.Lantaria.CsvGateway.Data
{
    public class CsvGatewayDataFileCsvReader : CsvWithDefinitionReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(CsvGatewayDataFileCsvReader));

        private readonly CsvGatewayDataFileCsvDefinition _definition;

        private readonly IEnumerable<CsvGatewayDataEntity> _csvGatewayDataEntitiesToRead;
        public CsvGatewayDataFileCsvValues CsvValues { get; }

        /// <summary>
        /// Cleared only after the header check passes, so a failed check is repeated on the next
        /// call.
        /// </summary>
        private bool _firstLine = true;

        public CsvGatewayDataFileCsvReader(string filePath,
            Configuration.CsvGateway csvGateway, IEnumerable<CsvGatewayDataEntity> csvGatewayDataEntitiesToRead)
            :
            base(filePath, csvGateway.CsvSeparator, csvGateway.Encoding)
        {
            _csvGatewayDataEntitiesToRead = csvGatewayDataEntitiesToRead;
            _definition = new CsvGatewayDataFileCsvDefinition(csvGateway);
            CsvValues = new CsvGatewayDataFileCsvValues();
        }

        public override bool Read(ICollection<CsvResultInfo> results)
        {
            var read = base.Read(results);

            if (!read)
                return false;

            if (_firstLine)
            {
                var found = false;
                foreach (var readEntity in _csvGatewayDataEntitiesToRead)
                {
                    var columnNames = readEntity.GetCsvColumnNames();

                    // Both sides are lowercased, so a header "Time;Temp" matches an entity column
                    // "temp"; one shared column is enough to accept the file.
                    if (columnNames.Select(cn1 => cn1.ToLower()).Any(cn1 => this.ColumnNames.Select(cn2 => cn2.ToLower()).Contains(cn1)))
                    {
                        found = true;
                        break;
                    }
                }

                if (found == false)
                {
                    return false;
                }

                _firstLine = false;
            }

            IsCurrentLineValid &= TryGetValue(_definition.TimestampDefinition.SystemName,
                out CsvReadValue<DateTime> timestamp,
                results);


            if (!IsCurrentLineValid)
                _logger.Warning($"Line {this.CurrentLineNumber} has been ignored");

            // Assigned even for an invalid line, before the validity check below.
            CsvValues.Timestamp = timestamp;

            if (IsCurrentLineValid)
            {
                //clean things from previously parsed lines
                CsvValues.CsvGatewayDataItems.Clear();

                //parse the line into CsvGatewayDataItems and remember for the caller
                foreach (var readEntity in _csvGatewayDataEntitiesToRead)
                {
                    // The &= makes one failing entity mark the whole line invalid, yet the
                    // remaining entities are still attempted.
                    IsCurrentLineValid &=
                        DataItemCsvReaderFactoryManager.Instance.TryCreateDataItemFromCsv(readEntity, this, results,
                            timestamp.Value);
                }
            }

            // True for any line the base reader read, valid or not.
            return read;
        }

        protected override CsvDefinition GetDefinition()
        {
            return _definition;
        }
    }
}
