/*
 * Reports input data entities that appear in more than one duration counters group of a processing
 * block. The public IsValid and GetSpecificMessageArguments both call the private static IsValid.
 * That method flattens every group's InputEntities, groups them by Id and keeps the first entity
 * of each Id seen more than once. The first caller uses only the boolean, and the second turns the
 * kept entities into one comma-joined list of names, so the check runs again whenever a message is
 * built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.DurationCounters.Properties;

namespace ch.AlraBex.Lantaria.Configuration.DurationCounters
{
    /// <summary>
    /// A <see cref="ConfigurationValidatorBase{TValidable,T}"/> implementation that checks whether input entities are not defined in more than one <see cref="DurationCountersGroup"/>.
    /// </summary>
    public class DuplicateInputEntitiesValidator : ConfigurationValidatorBase<DurationCountersProcessingBlock, IEnumerable<DurationCountersGroup>>
    {
        #region --- PROPERTIES ---
        /// <inheritdoc />
        public override Guid DefaultResultMessageId
        {
            get { return DurationCountersValidationResultMessageProvider.DuplicateInputDataEntities; }
        }
        #endregion

        #region --- METHODS ---
        /// <inheritdoc />
        public override bool IsValid(DurationCountersProcessingBlock validable, Func<DurationCountersProcessingBlock, IEnumerable<DurationCountersGroup>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            IEnumerable<IDataEntity> duplicateEntities;
            // The duplicates list is discarded here because only the flag decides validity.
            return IsValid(validable, propertyGetter, out duplicateEntities);
        }

        /// <inheritdoc />
        protected override IEnumerable<object> GetSpecificMessageArguments(DurationCountersProcessingBlock validable, Func<DurationCountersProcessingBlock, IEnumerable<DurationCountersGroup>> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            IEnumerable<IDataEntity> duplicateEntities;
            if (!IsValid(validable, propertyGetter, out duplicateEntities))
            {
                // The names of all duplicated entities become a single message argument, joined
                // with the Comma resource string, in the order GroupBy first met each Id.
                return new object[] { string.Join(ch.AlraBex.Lantaria.DurationCounters.Properties.Resources.Comma, duplicateEntities.Select(e => e.Name)) };
            }
            return Array.Empty<object>();
        }

        private static bool IsValid(DurationCountersProcessingBlock validable, Func<DurationCountersProcessingBlock, IEnumerable<DurationCountersGroup>> propertyGetter, out IEnumerable<IDataEntity> duplicateEntities)
        {
            var allEntitiesAreDistinct = true;
            var duplicatedEntities = new List<IDataEntity>();

            // Duplicates are matched by Id, not by reference. Grouping happens after flattening,
            // so an entity listed twice inside the same group also counts.
            foreach (var grouping in propertyGetter.Invoke(validable).SelectMany(g => g.InputEntities).GroupBy(de => de.Id).Where(grouping => grouping.Count() > 1))
            {
                // Only one entity per duplicated Id is kept, so three occurrences of the same Id
                // still give one name.
                duplicatedEntities.Add(grouping.First());
                allEntitiesAreDistinct = false;
            }

            duplicateEntities = duplicatedEntities;
            return allEntitiesAreDistinct;
        }
        #endregion
    }
}
