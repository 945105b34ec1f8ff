/*
 * Validates the extraction collection of an AAB main path by requiring that no two active
 * extractions share the same integration count. The property getter supplies the collection,
 * inactive extractions are left out of the check, an empty or all-inactive collection passes, and
 * a failure is reported under the validator's default result message id.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran.Validation
{
    public class AabMainPathExtractionCountValidator : ConfigurationValidatorBase<DmsXtranAabProcessingBlockMainPath, ItemCollection<DmsXtranIntegratedTimeDomainExtraction>>
    {
        #region IsValid

        public override bool IsValid(DmsXtranAabProcessingBlockMainPath validable,
                                     Func<DmsXtranAabProcessingBlockMainPath,
                                     ItemCollection<DmsXtranIntegratedTimeDomainExtraction>> propertyGetter,
                                     IConfigurationValidationSession validationSession)
        {
            // get the active extractions
            var extractions = propertyGetter(validable).Where(e => e.IsActive);

            foreach (var extraction in extractions)
            {
                // Each extraction counts itself, so count is at least 1; with integration counts
                // 4, 8, 4 the first extraction gets count 2 and validation fails at once. The
                // filtered query is enumerated again for every item.
                var count = extractions.Count(e => e.IntegrationCount == extraction.IntegrationCount);

                if (count > 1)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion IsValid

        #region Properties

        public override Guid DefaultResultMessageId
        {
            get { return DmsValidationResultMessageProvider.WrongAmountOfMainPathExtraction; }
        }

        #endregion Properties
    }
}
