using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv
{
  /// <summary>
  ///   Definition of a severity level csv column.
  /// </summary>
  public class SeverityLevelCsvColumnDefinition : CsvColumnDefinition<SeverityLevel>
  {
    #region Public Constructors

    /// <summary>
    ///   Constructs a <see cref="SeverityLevelCsvColumnDefinition" /> column definition.
    /// </summary>
    /// <param name="fileColumnName">name of the column in the csv text file</param>
    /// <param name="isColumnMandatory">column existence is mandatory when reading</param>
    public SeverityLevelCsvColumnDefinition(string fileColumnName,
      bool isColumnMandatory)
      : base(fileColumnName, isColumnMandatory, false, true, SeverityLevel.Unknown)
    {
    }

    #endregion Public Constructors

    #region Public Methods

    /// <summary>
    ///   Converts a value to string
    /// </summary>
    public override string ToString(SeverityLevel value)
    {
      // Written by name; reading goes back through TryParseByName, so both must agree on spelling.
      return value.GetName(false);
    }

    #endregion Public Methods

    #region Protected Methods

    protected override bool TryParseValue(string inputValue, out SeverityLevel parsedValue,
      ICollection<CsvResultInfo> results, int rowNumber)
    {
      // No row error is added here on failure; the caller sees only the false result.
      return SeverityLevel.TryParseByName(inputValue, out parsedValue);
    }

    #endregion Protected Methods
  }
}
