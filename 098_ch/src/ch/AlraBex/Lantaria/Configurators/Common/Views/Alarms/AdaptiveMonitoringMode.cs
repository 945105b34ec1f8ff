/*
 * Lists adaptive monitoring modes, with Unknown as the zero default.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Alarms
{
    public enum AdaptiveMonitoringMode
    {
        Unknown,
        Disabled,
        SingleTripMultiplier,
        TripMultiplierBands,
        TripMultiplierMatrix

    }
}
