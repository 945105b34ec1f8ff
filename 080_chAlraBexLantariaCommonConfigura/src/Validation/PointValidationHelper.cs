using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    public static class PointValidationHelper
    {
        public static void Validate<TPoint>(TPoint point, ValidationResultCollection results)
            where TPoint : IPoint
        {
            point.ValidateProperty(p => p.PointName, ValidationResultLevel.Error, LantariaValidationResultMessageProvider.PointNameNotEmpty, nameof(IPoint.PointName),
                new StringWithLitteralValidator<TPoint>(string.Empty, ComparisonOperator.NotEqual, false), results);
        }
    }
}
