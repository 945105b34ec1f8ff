using System.Linq;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Csv
{
  /// <summary>
  /// Maps a qualifier cell to a RectifierFamily; written out as its unicode qualifier text.
  /// </summary>
  public class QualifierCsvColumnDefinition : CsvColumnDefinition<RectifierFamily>
  {
    #region Public Constructors

    /// <summary>
    /// Families tied to phase cosine, lead or lag; kept apart from all other families.
    /// </summary>
    private static readonly RectifierFamily[] _phaseRectifierFamilies = {
      SystemRectifierProvider.Family.PhaseCosLeadNegativeAndPositive
      , SystemRectifierProvider.Family.PhaseCosLeadAllPositive
      , SystemRectifierProvider.Family.PhaseCosLagAllPositive
      , SystemRectifierProvider.Family.PhaseCosLagNegativeAndPositive
    };

    /// <summary>
    /// Every other family; built after the phase array because static initializers run in textual
    /// order and this one reads it.
    /// </summary>
    private static readonly RectifierFamily[] _nonPhaseRectifierFamilies = SystemRectifierProvider.Family.AllFamilies.Except(_phaseRectifierFamilies).ToArray();

    /// <summary>
    ///   Constructs a <see cref="QualifierCsvColumnDefinition" /> column definition.
    /// </summary>
    /// <param name="fileColumnName">name of the column in the csv text file</param>
    /// <param name="isColumnMandatory">column existence is mandatory when reading</param>
    public QualifierCsvColumnDefinition(string fileColumnName)
      : this(fileColumnName, false)
    {
    }

    public QualifierCsvColumnDefinition(string fileColumnName,
      bool isColumnMandatory)
      : base(fileColumnName, isColumnMandatory, true, true)
    {
    }

    #endregion Public Constructors

    #region Public Properties

    /// <summary>
    ///   Gets or sets the <see cref="PhysicalQuantity" /> used to limit the range of compatible RectifierFamilies
    /// </summary>
    public PhysicalQuantity PhysicalQuantity { get; set; }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    ///   Converts a value to string
    /// </summary>
    public override string ToString(RectifierFamily value) => 
      value.GetUnicodeQualifier();

    #endregion Public Methods

    #region Private Fields

    private const string NO_QUALIFIER_TEXT = "None";

    #endregion Private Fields
  }
}
