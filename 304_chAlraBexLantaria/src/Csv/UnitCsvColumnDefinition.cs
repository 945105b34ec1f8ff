using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Csv
{
  /// <summary>
  ///   Definition of a <see cref="Unit" /> csv column.
  /// </summary>
  public class UnitCsvColumnDefinition : CsvColumnDefinition<Unit>
  {
    #region Private Fields

    private PhysicalQuantity m_physicalQuantity;

    #endregion Private Fields

    #region Public Constructors

    /// <summary>
    ///   Constructs a <see cref="UnitCsvColumnDefinition" /> column definition.
    /// </summary>
    /// <param name="fileColumnName">name of the column in the csv text file</param>
    /// <param name="isColumnMandatory">column existence is mandatory when reading</param>
    public UnitCsvColumnDefinition(string fileColumnName)
      : this(fileColumnName, false)
    {
    }

    public UnitCsvColumnDefinition(string fileColumnName,
      bool isColumnMandatory)
      : base(fileColumnName, isColumnMandatory, false, true)
    {
    }

    #endregion Public Constructors

    #region Public Properties

    /// <summary>
    /// The default unit follows the quantity; setting null also clears the default.
    /// </summary>
    public PhysicalQuantity PhysicalQuantity
    {
      get => m_physicalQuantity;
      set
      {
        m_physicalQuantity = value;
        DefaultValue = m_physicalQuantity?.DefaultUnit;
      }
    }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    ///   Converts a value to string
    /// </summary>
    public override string ToString(Unit value) => value.GetUnicodeSymbol();

    #endregion Public Methods

    #region Protected Methods

    protected override bool TryParseValue(string inputValue, out Unit parsedValue, ICollection<CsvResultInfo> results,
      int rowNumber)
    {
      // A unit can only be resolved against a quantity, so every row fails until the property is
      // set.
      if (PhysicalQuantity == null)
      {
        // no physical quantity, can't get the right unit
        results.Add(new CsvResultInfo(
          string.Format(CsvResource.UnitCsvColumnDefinition_ErrorNoPhysicalQuantity, inputValue),
          Result.Error, FileColumnName, rowNumber));
        parsedValue = null;
        return false;
      }

      // The symbol must belong to the current quantity; a valid symbol of another quantity is
      // rejected.
      if (inputValue.TryGetUnitFromUnicode(PhysicalQuantity, out parsedValue) == false)
      {
        results.Add(new CsvResultInfo(
          string.Format(CsvResource.UnitCsvColumnDefinition_ErrorUnitIsNotCompatibleWithPhysicalQuantity,
            inputValue,
            PhysicalQuantity.Name), Result.Error, FileColumnName, rowNumber));

        return false;
      }

      return true;
    }

    #endregion Protected Methods
  }
}
