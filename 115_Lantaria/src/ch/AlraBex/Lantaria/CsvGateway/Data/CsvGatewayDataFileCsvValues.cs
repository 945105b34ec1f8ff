/*
 * Holds one CSV row's timestamp plus the data items that the reader factories append to its list.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.CsvGateway.Data {
    public class CsvGatewayDataFileCsvValues
    {
        public ICsvValue<DateTime> Timestamp { get; set; }
        public List<CsvGatewayDataItem> CsvGatewayDataItems { get; set; } = new List<CsvGatewayDataItem>();
    }
}
