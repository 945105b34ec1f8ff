/*
 * Rejects an extraction when any output number is used more than once across its active data
 * entities, treating -1 entries as unused. Numbers are collected into one set while walking the
 * entities, and the first repeat ends the check; an extraction with no active entities, or only -1
 * entries, is valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation
{
    internal class OutputNumberUsageValidator : ConfigurationValidatorBase<DmsXtranExtraction, ItemCollection<DmsXtranStaticDataEntity>>
    {
        #region IsValid

        /// <see cref="ConfigurationValidatorBase{TValidatable,TPropertyValue}.IsValid"/>
        public override bool IsValid(DmsXtranExtraction validable,
            Func<DmsXtranExtraction, ItemCollection<DmsXtranStaticDataEntity>> propertyGetter,
            IConfigurationValidationSession validationSession)
        {
            // Check for duplicates.
            var usedOutputNumbers = new HashSet<int>();
            var dataEntities = validable.DataEntities.Where(e => e.IsActive);
            foreach (var dataEntity in dataEntities)
            {
                // Filtering out -1 lets several entities carry that value without clashing with
                // each other.
                var usedNumbers = dataEntity.UsedOutputNumbers.Where(n => n != -1);
                foreach (var outputNumber in usedNumbers)
                {
                    // HashSet.Add returns false for a number already seen; entities using {1, 2}
                    // and {2} fail at the second 2, and a number repeated inside one entity fails
                    // the same way.
                    if (!usedOutputNumbers.Add(outputNumber))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion IsValid
    }
}
