/*
 * Base class for a named field made of one or more CSV columns, which derived classes register
 * keyed by file column name.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv
{
  public class CsvFieldDefinition
  {
    #region Private Fields

    private readonly Dictionary<string, CsvColumnDefinition> _columns = new Dictionary<string, CsvColumnDefinition>();

    #endregion Private Fields

    #region Protected Constructors

    protected CsvFieldDefinition(string fieldSystemName)
    {
      if (string.IsNullOrEmpty(fieldSystemName))
      {
        // An empty name also raises ArgumentNullException, not ArgumentException.
        throw new System.ArgumentNullException(nameof(fieldSystemName));
      }

      SystemName = fieldSystemName;
    }

    #endregion Protected Constructors

    #region Public Properties

    public string SystemName { get; }

    /// <summary>
    /// Copies the values into a new array on every access, so keep the result rather than reading
    /// it repeatedly in a loop.
    /// </summary>
    public CsvColumnDefinition[] Columns => _columns.Values.ToArray();

    #endregion Public Properties

    #region Protected Methods

    protected T Register<T>(T columnDefinition)
      where T : CsvColumnDefinition
    {
      // A second column with the same file column name makes Dictionary.Add throw.
      _columns.Add(columnDefinition.FileColumnName, columnDefinition);
      return columnDefinition;
    }

    #endregion Protected Methods
  }
}
