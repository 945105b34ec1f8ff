/*
 * Supplies the numeric bounds that frequency-span parameters of a protection processing block are
 * validated against. Most limits come straight from the static Mpc4g2BandFiltering values; the
 * trigger ratio and three plain ratios are fixed constants here. Only the two low-pass limits are
 * virtual, so derived types can change the low-pass range and nothing else.
 */
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.ProcessingBlocks;
public class Mpc4g2ProtectionFrequencySpanParametersValidationValues : IProtectionFrequencySpanParametersValidationValues
{
    public PhysicalValue FrequencySpanHighPassCutoffFrequencyLowerLimit
    {
        get { return Mpc4g2BandFiltering.MinInclusiveHighPassCutOffFrequency; }
    }

    public PhysicalValue FrequencySpanHighPassCutoffFrequencyUpperLimit
    {
        get { return Mpc4g2BandFiltering.MaxInclusiveHighPassCutOffFrequency; }
    }

    /// <summary>
    /// Virtual so that a block type with another allowed low-pass range, such as the eccentricity
    /// variant, can replace both low-pass bounds.
    /// </summary>
    public virtual PhysicalValue FrequencySpanLowPassCutoffFrequencyLowerLimit
    {
        get { return Mpc4g2BandFiltering.MinInclusiveLowPassCutOffFrequency; }
    }

    public virtual PhysicalValue FrequencySpanLowPassCutoffFrequencyUpperLimit
    {
        get { return Mpc4g2BandFiltering.MaxInclusiveLowPassCutOffFrequency; }
    }

    public PhysicalValue FrequencySpanTransitionBandwidthSlopeLowerLimit
    {
        get { return Mpc4g2BandFiltering.MinInclusiveTransitionBandwidthSlope; }
    }

    public PhysicalValue FrequencySpanTransitionBandwidthSlopeUpperLimit
    {
        get { return Mpc4g2BandFiltering.MaxInclusiveTransitionBandwidthSlope; }
    }

    public PhysicalValue FrequencySpanHighPassCutOffFrequencyTriggerRatio
    {
        // Returns a new PhysicalValue on each read, in hertz, unlike the other limits, which
        // return the shared band-filtering values.
        get { return new PhysicalValue(3.0f, SystemUnitsProvider.Units.Hertz, true); }
    }

    /// <summary>
    /// Unlike the PhysicalValue limits, these ratios are unitless floats.
    /// </summary>
    public float FrequencySpanSimpleIntegrationRatio
    {
        get { return 1000.0f; }
    }

    public float FrequencySpanLowerThanThreeHzRatio
    {
        get { return 400.0f; }
    }

    public float FrequencySpanDoubleIntegrationRatio
    {
        get { return 100.0f; }
    }
}
