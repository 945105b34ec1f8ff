/*
 * Holds the fields of a CSV layout, keyed by system name, so derived definitions can register them
 * and callers can look them up.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv
{
  public class CsvDefinition
  {
    #region Public Properties

    public IEnumerable<CsvFieldDefinition> Fields => m_fieldDefinitions.Values;

    #endregion Public Properties

    #region Public Methods

    public bool TryGetField(string fieldSystemName, out CsvFieldDefinition fieldDefinition)
      => m_fieldDefinitions.TryGetValue(fieldSystemName, out fieldDefinition);

    /// <summary>
    /// The dictionary uses the default string comparer, so lookups here are case-sensitive.
    /// </summary>
    public bool ContainsField(string fieldSystemName) =>
      m_fieldDefinitions.ContainsKey(fieldSystemName);

    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    /// Dictionary.Add throws ArgumentException for a second field with the same SystemName. The
    /// same instance is returned so a subclass can keep it in a member while registering it.
    /// </summary>
    protected T Register<T>(T fieldDefinition)
      where T : CsvFieldDefinition
    {
      m_fieldDefinitions.Add(fieldDefinition.SystemName, fieldDefinition);
      return fieldDefinition;
    }

    #endregion Protected Methods

    #region Private Fields

    private readonly Dictionary<string, CsvFieldDefinition> m_fieldDefinitions = new Dictionary<string, CsvFieldDefinition>();

    #endregion Private Fields
  }
}
