/*
 * Flags for whether fixed and order-tracked frequency units pass validation.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    public interface IFrequencyUnitValidationDefinition
    {
        bool FixFrequencyUnitsAllowed { get; }

        bool OrderTrackFrequencyUnitsAllowed { get; }
    }
}
