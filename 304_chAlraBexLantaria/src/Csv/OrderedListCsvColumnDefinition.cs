using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv
{
  /// <summary>
  ///   Definition for list (separated) csv column.
  /// </summary>
  /// <typeparam name="T">List element type</typeparam>
  public class OrderedListCsvColumnDefinition<T> : ListCsvColumnDefinition<T>
  {
    #region Private Fields

    /// <summary>
    /// Direction the parsed items must already follow; the file order is checked, never re-sorted.
    /// </summary>
    private readonly ListSortDirection m_sortDirection;

    #endregion Private Fields

    #region Public Constructors

    /// <summary>
    ///   Constructs a <see cref="OrderedListCsvColumnDefinition{T}" /> column definition.
    /// </summary>
    /// <param name="fileColumnName">name of the column in the csv text file</param>
    /// <param name="isColumnMandatory">column existence is mandatory when reading</param>
    /// <param name="separator">separator between list elements</param>
    /// <param name="sortDirection">order the list elements must follow</param>
    public OrderedListCsvColumnDefinition(string fileColumnName,
      bool isColumnMandatory,
      string separator, ListSortDirection sortDirection)
      : base(fileColumnName, isColumnMandatory, separator)
    {
      m_sortDirection = sortDirection;
    }

    #endregion Public Constructors

    #region Protected Methods

    protected override bool TryParseValue(string inputValue, out T[] parsedValue, ICollection<CsvResultInfo> results, int rowNumber)
    {
      // try to convert the value
      var parseResult = base.TryParseValue(inputValue, out parsedValue, results, rowNumber);

      // The order check runs only when every item parsed, so an unparsable list reports item
      // errors but no extra order error.
      if (parseResult && (parsedValue.IsOrdered(m_sortDirection) == false))
      {
        // add a specific error if not ordered
        results.Add(new CsvResultInfo(string.Format(CsvResource.OrderedListCsvColumnDefinition_UnorderedValues, inputValue),
          Result.Error, FileColumnName, rowNumber));

        // An unordered list fails the row even though all items converted; parsedValue still holds
        // the unordered array.
        return false;
      }

      return parseResult;
    }

    #endregion Protected Methods
  }
}
