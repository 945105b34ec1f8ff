/*
 * Checks that the X and Y gaps of a shaft centerline entity span the same full display range,
 * comparing max minus min on each axis.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators
{
    public class ShaftCenterlineFullDisplayRangeValidator : ConfigurationValidatorBase<IShaftCenterlineDataEntity, IStaticDataEntity>
    {
        public override Guid DefaultResultMessageId => LantariaValidationResultMessageProvider.ShaftCenterlineFullDisplayRangeEquality;

        public override bool IsValid(IShaftCenterlineDataEntity validable, Func<IShaftCenterlineDataEntity, IStaticDataEntity> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // The getter is checked for null, while the gaps themselves are read directly from the
            // validable.
            if (propertyGetter == null)
            {
                throw new ArgumentNullException("propertyGetter");
            }
            // A missing gap or a missing bound fails the validation instead of throwing.
            if (validable.XGap == null
                || validable.XGap.MaxFullDisplayValue == null || validable.XGap.MinFullDisplayValue == null
                || validable.YGap == null
                || validable.YGap.MaxFullDisplayValue == null || validable.YGap.MinFullDisplayValue == null)
            {
                return false;
            }
            var xDelta = validable.XGap.MaxFullDisplayValue.ConvertToReference().Value - validable.XGap.MinFullDisplayValue.ConvertToReference().Value;
            var yDelta = validable.YGap.MaxFullDisplayValue.ConvertToReference().Value - validable.YGap.MinFullDisplayValue.ConvertToReference().Value;
            // Each bound goes through ConvertToReference before subtracting. For example, X from 2
            // to 10 and Y from -3 to 5 both give 8 and pass, because AlmostEquals is used rather
            // than exact equality.
            return xDelta.AlmostEquals(yDelta);
        }
    }
}
