/*
 * Attribute whose two flags choose which unit groups FrequencyUnitValidator accepts. It passes
 * itself as the definition, so the validator reads the flags from this instance.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class FrequencyUnitValidationAttribute : ValidationAttribute,
      IFrequencyUnitValidationDefinition
  {
    #region IFrequencyUnitValidationDefinition Members

    public bool FixFrequencyUnitsAllowed
    {
      get
      {
        return m_fixFrequencyUnitsAllowed;
      }
      set
      {
        m_fixFrequencyUnitsAllowed = value;
      }
    }
    public bool OrderTrackFrequencyUnitsAllowed
    {
      get
      {
        return m_orderTrackFrequencyUnitsAllowed;
      }
      set
      {
        m_orderTrackFrequencyUnitsAllowed = value;
      }
    }

    #endregion
    /// <summary>
    /// Both groups are allowed unless a flag is set to false, for example as a named argument on
    /// the attribute.
    /// </summary>
    private bool m_fixFrequencyUnitsAllowed = true;
    private bool m_orderTrackFrequencyUnitsAllowed = true;

    public FrequencyUnitValidationAttribute(string resultMessageGuid)
      : base(resultMessageGuid)
    {
    }

    #region Overrides of ValidationAttribute

    public override Validator GetValidator()
    {
      return new FrequencyUnitValidator(this);
    }

    #endregion

  }
}
