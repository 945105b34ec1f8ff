/*
 * Describes one CSV column that holds an OpcUaTimestamping enum value. Values are written with the
 * enum's ToString name and read back with Enum.TryParse.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport
{
  public class OpcUaTimestampingCsvColumnDefinition : CsvColumnDefinition<OpcUaTimestamping>
  {
    public OpcUaTimestampingCsvColumnDefinition(string fileColumnName, OpcUaTimestamping defaultValue) : 
      base(fileColumnName, false, false, true, defaultValue)
    {
    }

    #region Overrides of CsvColumnDefinition<OpcUaTimestamping>

    /// <inheritdoc />
    public override string ToString(OpcUaTimestamping value)
    {
      return value.ToString();
    }

    #endregion

    #region Overrides of CsvColumnDefinition<OpcUaTimestamping>

    /// <inheritdoc />
    protected override bool TryParseValue(string inputValue, out OpcUaTimestamping parsedValue, ICollection<CsvResultInfo> results, int rowNumber)
    {
      // Enum.TryParse is case-sensitive here and also accepts numeric text, so
      // "OpcUaSourceTimestamp" parses but a lowercase spelling fails; results and rowNumber are
      // not used.
      return Enum.TryParse(inputValue, out parsedValue);
    }

    #endregion
  }
}
