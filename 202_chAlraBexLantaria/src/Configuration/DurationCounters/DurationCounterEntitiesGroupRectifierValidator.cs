/*
 * Checks the chosen rectifier of an entities group against the list that the group's
 * GetPossibleRectifiers returns.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
    /// <summary>
    /// A <see cref="ConfigurationValidatorBase{TValidable,T}"/> implementation that checks if the <see cref="DurationCountersEntitiesGroup.Rectifier"/> is valid for the <see cref="DurationCountersEntitiesGroup.InputEntities"/>.
    /// </summary>
    public class DurationCounterEntitiesGroupRectifierValidator : ConfigurationValidatorBase<DurationCountersEntitiesGroup, Rectifier>
    {
        #region --- PROPERTIES ---
        /// <inheritdoc />
        public override Guid DefaultResultMessageId
        {
            get { return DurationCountersValidationResultMessageProvider.IncompatibleRectifier; }
        }
        #endregion

        #region --- METHODS ---
        /// <inheritdoc />
        public override bool IsValid(DurationCountersEntitiesGroup validable, Func<DurationCountersEntitiesGroup, Rectifier> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // The list is taken once and reused by both branches below.
            var possibleRectifiers = validable.GetPossibleRectifiers();

            // A missing rectifier is valid only when no rectifier is possible. Once any rectifier
            // is possible, one must be chosen.
            if (propertyGetter.Invoke(validable) == null)
            {
                return !possibleRectifiers.Any();
            }

            // Otherwise the chosen rectifier must appear among the possible ones. The match uses
            // Contains, so it depends on the rectifier type's own equality.
            return possibleRectifiers.Contains(propertyGetter.Invoke(validable));
        }
        #endregion
    }
}
