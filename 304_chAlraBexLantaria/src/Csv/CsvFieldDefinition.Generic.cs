/*
 * Adds typed parsing to a field. The public TryParse checks its input arrays, works out whether
 * every column supplied text, and delegates to the abstract overload. It then wraps the outcome in
 * a CsvReadValue.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv
{
  /// <summary>
  ///   Extends a set definition of <see cref="CsvColumnDefinition" /> into a number of parsable value set.
  /// </summary>
  public abstract class CsvFieldDefinition<T> : CsvFieldDefinition
  {
    #region Protected Constructors

    protected CsvFieldDefinition(string fieldSystemName)
      : base(fieldSystemName)
    {
    }

    #endregion Protected Constructors

    #region Public Methods

    public bool TryParse(string[] fileValues, bool[] isColumnExistingList, out CsvReadValue<T> getValue, ICollection<CsvResultInfo> results,
      int lineNumber)
    {
      if (fileValues == null)
      {
        throw new System.ArgumentNullException("fileValues");
      }

      // Columns builds its array from the registered columns, so fileValues must hold one entry
      // per registered column.
      if (fileValues.Length != Columns.Length)
      {
        throw new System.ArgumentException("fileValues.Length");
      }

      // True only when every column's text is non-null and non-empty, so the values {"5", ""} give
      // false. The subclass may change it through ref before the result is wrapped.
      var isValuePresent = fileValues.All(v => !string.IsNullOrEmpty(v));

      var parseResult = TryParse(fileValues, isColumnExistingList, out var finalValue, out var readValue, ref isValuePresent, results, lineNumber);
      // A failed parse gives null. Otherwise GetWithValue keeps both values when text was present,
      // and GetNoValue keeps only the final value.
      getValue = parseResult ? isValuePresent ? CsvReadValue<T>.GetWithValue(finalValue, readValue) : CsvReadValue<T>.GetNoValue(finalValue) : null;
      return parseResult;
    }

    public abstract bool IsDefaultValue(T value);
    public abstract void SetDefaultValue(T value);
    public abstract string[] ToString(T value);

    #endregion Public Methods

    #region Protected Methods

    protected abstract bool TryParse(string[] fileValues, bool[] isColumnExistingList, out T finalValue, out T readValue, ref bool isValuePresent,
      ICollection<CsvResultInfo> results, int rowNumber);

    #endregion Protected Methods
  }
}
