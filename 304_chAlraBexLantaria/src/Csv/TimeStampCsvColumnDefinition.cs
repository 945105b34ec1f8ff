/*
 * Parses time stamp cells with a fixed pattern, reads the clock time as local to a configured time
 * zone and stores it as UTC.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv
{
  /// <summary>
  ///   Definition of a time stamp csv column.
  /// </summary>
  public class TimeStampCsvColumnDefinition : CsvColumnDefinition<DateTime>
  {
    #region Public Constructors

    /// <summary>
    ///   Constructs a <see cref="TimeStampCsvColumnDefinition" /> column definition.
    /// </summary>
    /// <param name="fileColumnName">name of the column in the csv text file</param>
    /// <param name="isColumnMandatory">column existence is mandatory when reading</param>
    public TimeStampCsvColumnDefinition(string fileColumnName,
      bool isColumnMandatory,
      DateTime defaultValue, string pattern, TimeZoneInfo timeZoneInfo)
      : base(fileColumnName, isColumnMandatory, false, true, defaultValue)
    {
      this.Pattern = pattern;
      this.TimeZoneInfo = timeZoneInfo;
    }

    #endregion Public Constructors

    #region Public Properties

    public string Pattern { get; }
    public TimeZoneInfo TimeZoneInfo { get; }

    #endregion Public Properties

    #region Protected Methods

    protected override bool TryParseValue(string inputValue, out DateTime parsedValue, ICollection<CsvResultInfo> results, int rowNumber)
    {
      try
      {
        // Invariant culture keeps separators and month names independent of the machine; the text
        // must match Pattern exactly.
        var parsedWithoutTimeZone = DateTime.ParseExact(inputValue, this.Pattern, CultureInfo.InvariantCulture);
        // With pattern HH:mm, input 12:00 and a zone one hour ahead of UTC, the result is 11:00
        // UTC.
        parsedValue = TimeZoneInfo.ConvertTimeToUtc(parsedWithoutTimeZone, this.TimeZoneInfo);
        return true;
      }
      catch (Exception e)
      {
        // Any failure lands here, including null input, a pattern mismatch and a clock time that
        // the zone skips at a daylight-saving change; the field then falls back to DefaultValue.
        results.Add(new CsvResultInfo(
          string.Format(CsvResource.DateTimeCsvFieldDefinition_ParsingError, inputValue, Pattern, e.Message),
          Result.Error, FileColumnName, rowNumber));
        parsedValue = DefaultValue;
        return false;
      }
    }

    #endregion Protected Methods
  }
}
