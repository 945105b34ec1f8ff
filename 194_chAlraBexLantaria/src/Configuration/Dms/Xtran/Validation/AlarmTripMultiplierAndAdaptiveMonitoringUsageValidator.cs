using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation {

  /// <summary>
  /// Validates that the DmsXtranFixedLimitsAlarmBase either has disabled TripMultiplier or AdaptiveMonitoring.
  /// </summary>
  public class AlarmTripMultiplierAndAdaptiveMonitoringUsageValidator : ConfigurationValidatorBase<DmsXtranFixedLimitsAlarmBase, DmsXtranFixedLimitsAlarmBase> {

    /// <summary>
    /// Returns true if the alarm has either TripMultiplier or AdaptiveMonitoring disabled. 
    /// </summary>
    public override bool IsValid(DmsXtranFixedLimitsAlarmBase validable, Func<DmsXtranFixedLimitsAlarmBase, DmsXtranFixedLimitsAlarmBase> propertyGetter, IConfigurationValidationSession validationSession) {
      // Fails only when both adaptive monitoring and the trip multiplier are enabled at the same
      // time.
      return validable.AdaptiveMonitoringDisabled || validable.TripMultiplierDisabled;
    }
  }
}
