/*
 * Checks that the X and Y gaps of a shaft centerline entity use measured data rectifiers of the
 * same family.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class ShaftCenterlineMeasuredRectifierValidator : ConfigurationValidatorBase<IShaftCenterlineDataEntity, IStaticDataEntity>
    {
        public override Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.ShaftCenterMeasuredRectifiersEquality;

        public override bool IsValid(IShaftCenterlineDataEntity validable, Func<IShaftCenterlineDataEntity, IStaticDataEntity> propertyGetter, IConfigurationValidationSession validationSession)
        {
            if (propertyGetter == null)
            {
                throw new ArgumentNullException("propertyGetter");
            }
            // A missing gap counts the same as a missing rectifier. When either side is null, the
            // check passes only if both are null, since == on two nulls is true and on one null is
            // false.
            if (validable.XGap?.MeasuredDataRectifier == null ||
                validable.YGap?.MeasuredDataRectifier == null)
            {
                return validable.XGap?.MeasuredDataRectifier == validable.YGap?.MeasuredDataRectifier;
            }
            return validable.XGap.MeasuredDataRectifier.Family.Equals(validable.YGap.MeasuredDataRectifier.Family);
        }
    }
}
