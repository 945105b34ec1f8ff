
/*
 * Holds the 200 Hz ceiling that SIL dynamic protection validation applies to the high-pass cut-off
 * frequency.
 */
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    public static class Mpc4g2SilFrequencySpanHelper
    {
        public static readonly PhysicalValue MAX_HIGH_PASS_CUT_OFF_VALUE_WHEN_LOW_LATENCE_MODE_IS_ENABLED = new PhysicalValue(200f, SystemUnitsProvider.Units.Hertz, true);
    }
}
