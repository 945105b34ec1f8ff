/*
 * Passes when every non-null entity in the sequence is synchronized with the first non-null one,
 * as judged by IsSynchronizedWith.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class SynchronizedValidator<TValidable, TEntity> : ConfigurationValidatorBase<TValidable, IEnumerable<TEntity>>
        where TEntity : class, IDataEntity
    {
        public override bool IsValid(TValidable validable, System.Func<TValidable, IEnumerable<TEntity>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            TEntity refEntity = null;
            foreach (var dataEntity in propertyGetter(validable))
            {
                // Null entries are skipped, so an empty or all-null sequence passes.
                if (dataEntity == null) { continue; }

                if (refEntity == null)
                {
                    refEntity = dataEntity;
                    continue;
                }
                // Each entity is compared with the first one, not with its neighbour, and the
                // first mismatch stops the scan.
                if (!refEntity.IsSynchronizedWith(dataEntity))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
