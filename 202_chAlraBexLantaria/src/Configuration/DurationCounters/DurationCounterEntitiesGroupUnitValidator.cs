/*
 * Checks that an entities group's threshold value uses one of the preferred units of the group's
 * physical quantity.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
    /// <summary>
    /// A <see cref="ConfigurationValidatorBase{TValidable,T}"/> implementation that checks if the <see cref="DurationCountersEntitiesGroup.ThresholdValue"/> is in an allowed unit.
    /// </summary>
    public class DurationCounterEntitiesGroupUnitValidator : ConfigurationValidatorBase<DurationCountersEntitiesGroup, PhysicalValue>
    {
        #region --- PROPERTIES ---
        /// <inheritdoc />
        public override Guid DefaultResultMessageId
        {
            get { return DurationCountersValidationResultMessageProvider.IncompatibleUnit; }
        }
        #endregion

        #region --- METHODS ---
        /// <inheritdoc />
        public override bool IsValid(DurationCountersEntitiesGroup validable, Func<DurationCountersEntitiesGroup, PhysicalValue> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // A null group is a caller error, so it throws instead of producing a validation
            // result.
            if (validable == null)
            {
                throw new ArgumentNullException(nameof(validable));
            }

            // Without a physical quantity there is no unit list to check against, so any value
            // passes, even null.
            if (validable.PhysicalQuantity == null)
            {
                return true;
            }

            // When a quantity is set, a null threshold value fails. Otherwise the value's Unit
            // must be listed in PreferredUnits.
            return propertyGetter.Invoke(validable) != null && validable.PhysicalQuantity.PreferredUnits.Contains(propertyGetter.Invoke(validable).Unit);
        }

        #endregion
    }
}
