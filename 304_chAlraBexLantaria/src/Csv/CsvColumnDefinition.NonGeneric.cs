using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv
{
  /// <summary>
  ///   Base non generic definition of a csv column.
  /// </summary>
  public abstract class CsvColumnDefinition
  {
    #region Protected Constructors

    /// <summary>
    ///   Constructs a <see cref="CsvColumnDefinition" /> column definition.
    /// </summary>
    /// <param name="fileColumnName">name of the column in the csv text file</param>
    /// <param name="isColumnMandatory">column existence is mandatory when reading</param>
    protected CsvColumnDefinition(string fileColumnName,
      bool isColumnMandatory,
      bool isNullValid, bool defaultValueUsed)
    {
      // An empty name is rejected too, since it also serves as the key in the field's column
      // dictionary.
      if (string.IsNullOrEmpty(fileColumnName))
      {
        throw new System.ArgumentNullException("fileColumnName");
      }

      FileColumnName = fileColumnName;
      IsColumnMandatory = isColumnMandatory;
      IsNullValid = isNullValid;
      DefaultValueUsed = defaultValueUsed;
    }

    #endregion Protected Constructors

    #region Public Properties

    /// <summary>
    /// Default value as it would be written to the file, for display of what a missing cell
    /// becomes.
    /// </summary>
    public abstract string DefaultValueToString { get; }

    /// <summary>
    ///   Gets if the value can be null
    /// </summary>
    public bool IsNullValid { get; }

    /// <summary>
    ///   Gets the name of the column in the csv file.
    /// </summary>
    public string FileColumnName { get; }

    /// <summary>
    ///   Gets if a value is a mandatory column
    /// </summary>
    public bool IsColumnMandatory { get; }

    /// <summary>
    ///   Gets if a default value was used a value cannot be parsed
    /// </summary>
    public bool DefaultValueUsed { get; }

    #endregion Public Properties
  }
}
