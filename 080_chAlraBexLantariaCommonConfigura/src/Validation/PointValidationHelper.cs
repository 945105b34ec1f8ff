using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation
{
    public static class PointValidationHelper
    {
        public static void Validate(IPoint point, ValidationResultCollection results)
        {
            if (point.AssociatedMachineryNode == null || !string.IsNullOrWhiteSpace(point.PointName))
            {
                return;
            }

            PropertyInfo property = point.GetType().GetProperties().FirstOrDefault(p => p.Name == nameof(IPoint.PointName));
            ValidationResultSource source = property != null ? new ValidationResultSource(point, property) : new ValidationResultSource(point);
            results.Add(new ValidationResult(ValidationResultLevel.ActivationError, new ValidationResultMessage(LantariaValidationResultMessageProvider.PointNameNotEmpty), source, source));
        }
    }
}
