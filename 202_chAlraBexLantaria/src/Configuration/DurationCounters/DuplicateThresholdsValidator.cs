/*
 * Checks that the active entities groups of one duration counters group all have different
 * thresholds. Each ThresholdValue is compared after ConvertToReference, and inactive groups are
 * ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
    /// <summary>
    /// A <see cref="ConfigurationValidatorBase{TValidable,T}"/> implementation that checks whether two <see cref="DurationCountersEntitiesGroup"/> of the same <see cref="DurationCountersGroup"/> do not have the same thresholds.
    /// </summary>
    public class DuplicateThresholdsValidator : ConfigurationValidatorBase<DurationCountersGroup, IEnumerable<DurationCountersEntitiesGroup>>
    {
        #region --- PROPERTIES ---
        /// <inheritdoc />
        public override Guid DefaultResultMessageId
        {
            get { return DurationCountersValidationResultMessageProvider.DuplicateThresholds; }
        }
        #endregion

        #region --- METHODS ---
        /// <inheritdoc />
        public override bool IsValid(DurationCountersGroup validable, Func<DurationCountersGroup, IEnumerable<DurationCountersEntitiesGroup>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            var allDurationCountersGroup = propertyGetter.Invoke(validable).Where(g => g.IsActive);

            // The distinct count can never exceed the total, so >= holds only when the two are
            // equal. For example, three active groups whose converted thresholds are 5, 5 and 10
            // give 2 distinct against 3, which is invalid. The lazy Where query is enumerated
            // twice here.
            return allDurationCountersGroup.Select(g => g.ThresholdValue.ConvertToReference()).Distinct().Count() >= allDurationCountersGroup.Count();
        }

        #endregion
    }
}
