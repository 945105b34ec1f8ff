using System.Collections.Generic;
using ch.AlraBex.Lantaria.Configuration;

namespace ch.AlraBex.Lantaria.Csv
{
  /// <summary>
  ///   Definition of a <see cref="PhysicalQuantity" /> csv column.
  /// </summary>
  public class PhysicalQuantityCsvColumnDefinition : CsvColumnDefinition<PhysicalQuantity>
  {
    #region Public Constructors

    /// <summary>
    ///   Constructs a <see cref="PhysicalQuantityCsvColumnDefinition" /> column definition.
    /// </summary>
    /// <param name="fileColumnName">name of the column in the csv text file</param>
    /// <param name="isColumnMandatory">column existence is mandatory when reading</param>
    public PhysicalQuantityCsvColumnDefinition(string fileColumnName)
      : this(fileColumnName, false, SystemUnitsProvider.PhysicalQuantities.Generic)
    {
    }

    public PhysicalQuantityCsvColumnDefinition(string fileColumnName,
      bool isColumnMandatory, PhysicalQuantity defaultValue)
      : base(fileColumnName, isColumnMandatory, false, true, defaultValue)
    {
    }

    #endregion Public Constructors

    #region Public Methods

    /// <summary>
    ///   Converts a value to string
    /// </summary>
    public override string ToString(PhysicalQuantity value) => value.Name;

    #endregion Public Methods

    #region Protected Methods

    /// <summary>
    /// The cell must match a known quantity name exactly as PhysicalQuantity resolves it; no
    /// fallback lookup is tried.
    /// </summary>
    protected override bool TryParseValue(string inputValue, out PhysicalQuantity parsedValue, ICollection<CsvResultInfo> results,
      int rowNumber)
    {
      bool result;
      if (PhysicalQuantity.TryGetPhysicalQuantityFromName(
        inputValue, out parsedValue) == false)
      {
        results.Add(new CsvResultInfo(
          string.Format(CsvResource.PhysicalQuantityCsvColumnDefinition_ErrorNotMatch,
            inputValue), Result.Error, FileColumnName, rowNumber));
        // On failure the column default is handed back, not null, together with the row error.
        parsedValue = DefaultValue;
        result = false;
      }
      else
      {
        result = true;
      }

      return result;
    }

    #endregion Protected Methods
  }
}
