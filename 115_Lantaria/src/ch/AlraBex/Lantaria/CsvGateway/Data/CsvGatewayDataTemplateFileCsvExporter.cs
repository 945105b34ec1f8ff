/*
 * Writes one header line for a gateway template file. The line holds the timestamp column, then
 * the column names of every entity from every processing block, in enumeration order. Disposing
 * closes the underlying writer.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;

namespace ch.AlraBex.Lantaria.CsvGateway.Data
{
    public class CsvGatewayDataTemplateFileCsvExporter : IDisposable
    {
        private readonly CsvFileWriter _writer;

        public CsvGatewayDataTemplateFileCsvExporter(string fileName, Encoding encoding, string csvSeparator)
        {
            _writer = new CsvFileWriter(fileName, csvSeparator, false, encoding);
        }

        public void Run(Configuration.CsvGateway csvGateway)
        {
            var fields = new List<string> {csvGateway.TimestampColumn};
            foreach (var pb in csvGateway.ProcessingBlocks)
            {
                foreach (var e in pb.Entities)
                {
                    e.GetCsvColumnNames().ForEach(c => fields.Add(c));
                }
            }

            // Only this single line is written; no data rows follow, and a column name repeated
            // across entities is kept twice.
            _writer.WriteLine(fields);
        }

        public void Dispose()
        {
            _writer.Dispose();
        }
    }
}
