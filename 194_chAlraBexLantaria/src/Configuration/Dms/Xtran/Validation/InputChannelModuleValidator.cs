using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation {

  /// <summary>
  /// Validates that the module of the input channel equals the module of the validable.
  /// </summary>
  public class InputChannelModuleValidator<TValidable> : ConfigurationValidatorBase<TValidable, DmsXtranInputChannel> where TValidable : DmsXtranProcessingBlock {

    /// <summary>
    /// Gets the default result message id of this validator, that is DmsValidationResultMessageProvider.DefaultDmsXtranInputChannelModuleValidation.
    /// </summary>
    public override Guid DefaultResultMessageId {
      get { return DmsValidationResultMessageProvider.DefaultDmsXtranInputChannelModuleValidation; }
    }

    /// <summary>
    /// Returns true if the module of the input channel equals the module of the validable.
    /// </summary>
    public override Boolean IsValid(TValidable validable, Func<TValidable, DmsXtranInputChannel> propertyGetter, IConfigurationValidationSession validationSession) {
      // A block with no input channel passes. Otherwise the channel must belong to the same module
      // as the block, compared with Object.Equals.
      var inputChannel = propertyGetter(validable);

      return inputChannel == null || Object.Equals(validable.Module, inputChannel.Module);
    }
  }
}
