using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation {

  /// <summary>
  /// Validates that the output AC points to an existing waveform.
  /// </summary>
  public class AcInputSignalExistsValidator : ConfigurationValidatorBase<DmsXtranAnalogOutput, IDmsXtranProcessedWaveform> {

    /// <summary>
    /// Gets the default result message id of this validator, that is DmsValidationResultMessageProvider.AcInputSignalNonExistent.
    /// </summary>
    public override Guid DefaultResultMessageId {
      get { return DmsValidationResultMessageProvider.AcInputSignalNonExistent; }
    }

    /// <summary>
    /// Returns true if the AC input signal exists.
    /// </summary>
    public override Boolean IsValid(DmsXtranAnalogOutput validable, Func<DmsXtranAnalogOutput, IDmsXtranProcessedWaveform> propertyGetter, IConfigurationValidationSession validationSession) {
      // Fails when no waveform is selected, when the waveform has no processing block, or when
      // that block is inactive.
      var waveform = propertyGetter(validable);

      return waveform != null && waveform.ProcessingBlock != null && waveform.ProcessingBlock.IsActive;
    }
  }
}
