using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv
{
  /// <summary>
  ///   Definition for list (separated) csv column.
  /// </summary>
  /// <typeparam name="T">List element type</typeparam>
  public class ListCsvColumnDefinition<T> : CsvColumnDefinition<T []>
  {
    #region Private Fields

    /// <summary>
    /// Joined between items on write and used to split on read; empty pieces are dropped, so "1;;2"
    /// with ";" yields two items.
    /// </summary>
    private readonly string m_separator; // the item list separator

    /// <summary>
    /// Filled lazily with the default converter for T on first use when none was passed, then
    /// reused for both directions.
    /// </summary>
    private TypeConverter m_converter;

    #endregion Private Fields

    #region Public Constructors

    /// <summary>
    ///   Constructs a <see cref="ListCsvColumnDefinition{T}" /> column definition.
    /// </summary>
    /// <param name="fileColumnName">name of the column in the csv text file</param>
    /// <param name="isColumnMandatory">column existence is mandatory when reading</param>
    /// <param name="separator">separator between list elements</param>
    /// <param name="converter">
    ///   the value converter e.g. from and to string, if not set use default generic converter
    /// </param>
    public ListCsvColumnDefinition(string fileColumnName,
      bool isColumnMandatory,
      string separator,
      TypeConverter converter = null)
      : base(fileColumnName, isColumnMandatory, false, true, new T[ 0 ])
    {
      m_separator = separator;
      m_converter = converter;
    }

    #endregion Public Constructors

    #region Public Methods

    /// <summary>
    ///   Converts a value to string
    /// </summary>
    public override string ToString(T[] values)
    {
      if (m_converter == null)
      {
        m_converter = TypeDescriptor.GetConverter(typeof(T));
      }

      // test conversion compatibility
      if (m_converter.CanConvertTo(typeof(string)) == false)
      {
        // Thrown rather than reported per row, because it is a setup fault of the column type and
        // not of the file.
        throw new System.NotSupportedException(string.Format("No conversion defined to convert objects of type {0} to string.", typeof(T).Name));
      }

      // convert all sub values into strings
      return string.Join(m_separator, values.Select(value => m_converter.ConvertToString(value)));
    }

    #endregion Public Methods

    #region Protected Methods

    protected override bool TryParseValue(string inputValue, out T[] parsedValue, ICollection<CsvResultInfo> results,
      int rowNumber)
    {
      // RemoveEmptyEntries means an empty or separator-only cell parses to an empty array, not to
      // an error.
      var valueStrings = inputValue.Split(new[] { m_separator },
        System.StringSplitOptions.RemoveEmptyEntries);

      parsedValue = new T[valueStrings.Length];
      var errorOccurs = false;

      for (var index = 0; index < parsedValue.Length; index++)
      {
        // A failing item is reported and left as default in the array, but the loop continues so
        // every bad item in the row gets its own error.
        if (!TryParseOneValue(valueStrings[ index ], out T parsed, results, rowNumber))
        {
          results.Add(new CsvResultInfo(string.Format(CsvResource.ListCsvColumnDefinition_InvalidSplittedValue,
            inputValue, valueStrings[ index ]), Result.Error, FileColumnName, rowNumber));
          errorOccurs = true;
          continue;
        }

        parsedValue[ index ] = parsed;
      }

      return !errorOccurs;
    }

    #endregion Protected Methods

    #region Private Methods

    private bool TryParseOneValue(string inputValue, out T parsedValue, ICollection<CsvResultInfo> results,
      int rowNumber)
    {
      if (m_converter == null)
      {
        m_converter = TypeDescriptor.GetConverter(typeof(T));
      }

      // test conversion compatibility
      if (m_converter.CanConvertFrom(typeof(string)) == false)
      {
        // Thrown instead of reported, since no row of this column could ever be parsed.
        throw new System.NotSupportedException(string.Format("No conversion defined to convert string to objects of type {0}.", typeof(T).Name));
      }

      try
      {
        var converted = m_converter.ConvertFromString(inputValue);
        // A converter that returns null counts as a failure, so arrays never hold a null from
        // conversion.
        if (converted != null)
        {
          parsedValue = (T)converted;
          return true;
        }
      }
      catch (System.Exception)
      {
        // Ignore
      }

      // Converter exceptions fall through here; the caller adds the row error, so none is added in
      // this method.
      parsedValue = default;
      return false;
    }

    #endregion Private Methods
  }
}
