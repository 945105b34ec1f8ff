using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation {

  /// <summary>
  /// Validates that the output DC points to an existing waveform.
  /// </summary>
  public class DcInputSignalExistsValidator : ConfigurationValidatorBase<DmsXtranAnalogOutput, IDmsScalarComponent> {

    /// <summary>
    /// Gets the default result message id of this validator, that is DmsValidationResultMessageProvider.AcInputSignalNonExistent.
    /// </summary>
    public override Guid DefaultResultMessageId {
      // Reports the same message id as the AC validator.
      get { return DmsValidationResultMessageProvider.AcInputSignalNonExistent; }
    }

    /// <summary>
    /// Returns true if the DC input signal exists.
    /// </summary>
    public override Boolean IsValid(DmsXtranAnalogOutput validable, Func<DmsXtranAnalogOutput, IDmsScalarComponent> propertyGetter, IConfigurationValidationSession validationSession) {
      // Fails when no scalar component is selected or when it is inactive.
      var analogInput = propertyGetter(validable);

      return analogInput != null && analogInput.IsActive;
    }
  }
}
