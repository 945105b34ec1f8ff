using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv
{
  /// <summary>
  ///   Definition for range csv column.
  /// </summary>
  /// <typeparam name="T">Value type</typeparam>
  public class RangeCsvColumnDefinition<T> : CsvColumnDefinition<T> where T : struct, IComparable
  {
    #region Private Fields

    /// <summary>
    /// Null bound means no limit on that side; both bounds are inclusive.
    /// </summary>
    private readonly T? m_maxValue;
    private readonly T? m_minValue;

    #endregion Private Fields

    #region Public Constructors

    /// <summary>
    ///   Constructs a <see cref="RangeCsvColumnDefinition{T}" /> column definition.
    /// </summary>
    /// <param name="fileColumnName">name of the column in the csv text file</param>
    /// <param name="isColumnMandatory">column existence is mandatory when reading</param>
    /// <param name="minValue">minimum valid value</param>
    /// <param name="maxValue">maximum valid value</param>
    /// <param name="isNullValid">is a null value is valid</param>
    public RangeCsvColumnDefinition(string fileColumnName,
      bool isColumnMandatory,
      T? minValue, T? maxValue, bool isNullValid, T defaultValue = default)
      : base(fileColumnName, isColumnMandatory, isNullValid, true, defaultValue)
    {
      m_minValue = minValue;
      m_maxValue = maxValue;
    }

    #endregion Public Constructors

    #region Protected Methods

    /// <summary>
    /// Base parsing runs first; the range is checked only on a value that converted.
    /// </summary>
    protected override bool TryParseValue(string inputValue, out T parsedValue, ICollection<CsvResultInfo> results, int rowNumber)
    {
      // try to convert the value
      var parseResult = base.TryParseValue(inputValue, out parsedValue, results, rowNumber);

      if (parseResult)
      {
        // check value range
        if ((m_minValue.HasValue) && (m_minValue.Value.CompareTo(parsedValue) > 0))
        {
          // With a minimum of 0 and input -1, this reports -1 against 0 and fails the row.
          results.Add(new CsvResultInfo(string.Format(CsvResource.RangeCsvColumnDefinition_ErrorMinValue,
            parsedValue, m_minValue),
            Result.Error, FileColumnName, rowNumber));
          // Out-of-range values are replaced by default(T), not clamped and not the column
          // default.
          parsedValue = default;
          return false;
        }

        if ((m_maxValue.HasValue) && (m_maxValue.Value.CompareTo(parsedValue) < 0))
        {
          results.Add(new CsvResultInfo(string.Format(
            CsvResource.RangeCsvColumnDefinition_ErrorMaxValue, parsedValue, m_maxValue),
            Result.Error, FileColumnName, rowNumber));
          parsedValue = default;
          return false;
        }
      }

      return parseResult;
    }

    #endregion Protected Methods
  }
}
