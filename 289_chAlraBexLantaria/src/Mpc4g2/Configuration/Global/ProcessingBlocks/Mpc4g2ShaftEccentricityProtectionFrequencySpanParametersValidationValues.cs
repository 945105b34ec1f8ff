/*
 * Narrows the low-pass cutoff range to the eccentricity bounds from Mpc4g2BandFiltering. Every
 * other validation value comes unchanged from the general protection values.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.ProcessingBlocks;
public class Mpc4g2ShaftEccentricityProtectionFrequencySpanParametersValidationValues : Mpc4g2ProtectionFrequencySpanParametersValidationValues
{
    public override PhysicalValue FrequencySpanLowPassCutoffFrequencyLowerLimit
    {
        get { return Mpc4g2BandFiltering.MinInclusiveEccentricityLowPassCutOffFrequency; }
    }

    public override PhysicalValue FrequencySpanLowPassCutoffFrequencyUpperLimit
    {
        get { return Mpc4g2BandFiltering.MaxInclusiveEccentricityLowPassCutOffFrequency; }
    }
}
