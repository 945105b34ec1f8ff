/*
 * Checks that the input data entities of a duration counters group have matching rectifier
 * compatibility. Either no entity has a measured data rectifier, or all have one and every
 * entity's CompatibleRectifiers matches the first entity's by ContentEquals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
    /// <summary>
    /// A <see cref="ConfigurationValidatorBase{TValidable,T}"/> implementation that checks whether <see cref="Rectifier"/> are not incompatible with each others.
    /// </summary>
    public class IncompatibleInputEntityRectifiersValidator : ConfigurationValidatorBase<DurationCountersGroup, IEnumerable<IDataEntity>>
    {
        #region --- PROPERTIES ---
        /// <inheritdoc />
        public override Guid DefaultResultMessageId
        {
            get { return DurationCountersValidationResultMessageProvider.IncompatibleInputRectifiers; }
        }
        #endregion

        #region --- METHODS ---
        /// <inheritdoc />
        public override bool IsValid(DurationCountersGroup validable, Func<DurationCountersGroup, IEnumerable<IDataEntity>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            if (propertyGetter.Invoke(validable).Any())
            {
                // Mixing entities with and without a rectifier is invalid outright.
                if (propertyGetter.Invoke(validable).Any(e => e.MeasuredDataRectifier == null))
                {
                    if (propertyGetter.Invoke(validable).Any(e => e.MeasuredDataRectifier != null))
                    {
                        return false;
                    }
                }
            
                var firstRectifier = propertyGetter.Invoke(validable).First().MeasuredDataRectifier;
                // The first entity's compatible list is the reference. A null rectifier here means
                // every rectifier is null, because the mixed case was rejected above.
                var rectifiers = firstRectifier != null ? firstRectifier.CompatibleRectifiers : Enumerable.Empty<Rectifier>();

                if (!rectifiers.Any())
                {
                    // With an empty reference list, the group is valid only when no entity has any
                    // compatible rectifier. For example, an empty list on the first entity and a
                    // one-rectifier list on a second entity gives false.
                    if (propertyGetter.Invoke(validable).All(e => e.MeasuredDataRectifier == null || !e.MeasuredDataRectifier.CompatibleRectifiers.Any()))
                    {
                        return true;
                    }

                    return false;
                }

                // At this point every entity has a rectifier, so MeasuredDataRectifier is not null
                // here. The first entity is compared with itself.
                return propertyGetter.Invoke(validable).Select(e => e.MeasuredDataRectifier.CompatibleRectifiers).All(r => r.ContentEquals(rectifiers));
            }

            // With no input entities there is nothing to compare, so the group is valid.
            return true;
        }
        #endregion
    }
}
