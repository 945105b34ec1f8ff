using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv
{
  /// <summary>
  ///   Definition of a string csv column.
  /// </summary>
  public class StringCsvColumnDefinition : CsvColumnDefinition<string>
  {
    #region Private Fields

    /// <summary>
    /// Null means unlimited; a limit of 10 fails an 11-character cell.
    /// </summary>
    private readonly int? m_maxLength;

    #endregion Private Fields

    #region Public Constructors

    /// <summary>
    ///   Constructs a <see cref="StringCsvColumnDefinition" /> column definition.
    /// </summary>
    /// <param name="fileColumnName">name of the column in the csv text file</param>
    /// <param name="isColumnMandatory">column existence is mandatory when reading</param>
    /// <param name="maxLength">maximum length</param>
    public StringCsvColumnDefinition(string fileColumnName,
      bool isColumnMandatory,
      bool isNullValid, string defaultValue = null,
      int? maxLength = null)
      : base(fileColumnName, isColumnMandatory, isNullValid, true, defaultValue)
    {
      m_maxLength = maxLength;
    }

    #endregion Public Constructors

    #region Protected Methods

    protected override bool TryParseValue(string inputValue, out string parsedValue, ICollection<CsvResultInfo> results, int rowNumber)
    {
      // The text is passed through untouched, even when it is too long and the row fails.
      parsedValue = inputValue;

      // A null cell skips the length check and always succeeds here.
      if ((parsedValue != null)
        && (m_maxLength.HasValue && (parsedValue.Length > m_maxLength.Value)))
      {
        // check the max size
        results.Add(new CsvResultInfo(string.Format(CsvResource.StringCsvFieldDefinition_ErrorMaxLength,
          FileColumnName, parsedValue.Length, m_maxLength), Result.Error, FileColumnName, rowNumber));
        return false;
      }

      return true;
    }

    #endregion Protected Methods
  }
}
