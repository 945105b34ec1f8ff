/*
 * Configures the protection section of a rotor-expansion dual-taper block in which two probes, X
 * and Y, each read a taper with its own ramp angle: RampAngle for X and RampAngleY for Y. Probe
 * limits and gaps are converted to reference units and divided by the sine of the channel's angle
 * to turn a gap change into an axial expansion. ExpansionRange and the maximum dual-probe range
 * each keep the tighter of the two channels. Initialize sets RampAngleY to a default and then
 * derives both initial gaps, and the static constructor adds RampAngleY to the persisted columns.
 */
namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Helpers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

public abstract class Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection : Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection
{
    /// <summary>
    /// ComputeDefaultGap uses this value twice: negated as the low end of the default expansion
    /// window, and subtracted from the maximum dual-probe range before the usage factor is applied.
    /// </summary>
    private const double DEFAULT_INITIAL_RANGE = 0.005;  // 5 mm
    private const double DEFAULT_RANGE_USAGE = 90 / 100.0;  // 90 %
    /// <summary>
    /// Ten degrees, created by the static constructor and assigned to RampAngleY by Initialize.
    /// </summary>
    private static readonly PhysicalValue _defaultRampAngle;

    public static readonly PersistedElementDefinition<Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection> PersistanceDefinition;

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <inheritdoc />
    protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection;

    /// <summary>
    /// The attributes tie this derived value to the properties named there. It has no setter and is
    /// recomputed by GetExpansionRange on every read.
    /// </summary>
    [DependsOnProperty(nameof(InitialGap1))]
    [DependsOnProperty(nameof(InitialGap2))]
    [DependsOnProperty(nameof(RampAngle))]
    [DependsOnProperty(nameof(RampAngleY))]
    [DependsOnProperty(nameof(RangeInverted))]
    public override PhysicalValueRange ExpansionRange
    {
        get
        {
            return this.GetExpansionRange();
        }
    }

    [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.RampAngleAlpha2))]
    public PhysicalValue RampAngleY
    {
        get
        {
            return this.GetValue<PhysicalValue>(nameof(this.RampAngleY));
        }

        set
        {
            this.SetValue(value, nameof(this.RampAngleY));
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection" /> class.
    /// </summary>
    /// <param name="processingBlock">The processing block.</param>
    protected Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection(Mpc4g2RotorExpansionDualTaperProcessingBlock processingBlock)
        : base(processingBlock)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="T:Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection" /> class.
    /// </summary>
    /// <param name="id">The identifier.</param>
    protected Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection(Guid id)
        : base(id)
    {
    }

    /// <inheritdoc />
    public override PhysicalValue ComputeMaxDualProbeExpansionRange(PhysicalValue xUpperLimitValue, PhysicalValue xLowerLimitValue, PhysicalValue yUpperLimitValue, PhysicalValue yLowerLimitValue)
    {
        // Each channel's span uses its own angle, and the smaller span is returned so the range
        // fits both probes. For example, X limits 2.0 and 0.5 at 30° give 1.5 / 0.5 = 3.0; if Y
        // gives 2.4, the result is 2.4.
        double xInMicroMeters = ComputeProbeExpansionRange(xUpperLimitValue, xLowerLimitValue, this.RampAngle);
        double yInMicroMeters = ComputeProbeExpansionRange(yUpperLimitValue, yLowerLimitValue, this.RampAngleY);

        // The double result is narrowed to float and tagged with the expansion reference unit.
        return new PhysicalValue((float)Math.Min(xInMicroMeters, yInMicroMeters), SystemUnitsProvider.PhysicalQuantities.Expansion.ReferenceUnit);
    }

    /// <inheritdoc />
    public override ValidationRuleSet GetValidationRules()
    {
        // The base rules are kept and passed as the parent set of the new rule set, so they still
        // apply alongside the two RampAngleY rules.
        ValidationRuleSet ruleSet = base.GetValidationRules();
        // RampAngleY must be set and, when set, must lie between MinRampAngle and MaxRampAngle
        // with both ends allowed. The range rule skips null, so a missing angle is reported only
        // by the not-null rule; both rules are activation errors.
        List<IValidationRule> rules =
        [
            new IsNotNullValidationRule<Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection, PhysicalValue>(ValidationResultLevel.ActivationError, ps => ps.RampAngleY),
            new RangeValidationRule<Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection, PhysicalValue>(
                ValidationResultLevel.ActivationError,
                ps => ps.RampAngleY,
                MinRampAngle,
                MaxRampAngle,
                includeBoundary2: true,
                includeBoundary1: true,
                isApplicable: ps => ps.RampAngleY != null)
        ];

        return new ValidationRuleSet(this.GetType(), rules, ruleSet);
    }

    /// <inheritdoc />
    public override void GetInitialGapLimits(PhysicalValueRange expansionRange, out PhysicalValue xUpperInitialGapLimit, out PhysicalValue xLowerInitialGapLimit, out PhysicalValue yUpperInitialGapLimit, out PhysicalValue yLowerInitialGapLimit)
    {
        var (xUpperLimit, xLowerLimit) = (this.GetXUpperLimit(), this.GetXLowerLimit());
        var (yUpperLimit, yLowerLimit) = (this.GetYUpperLimit(), this.GetYLowerLimit());

        // X is passed this.RampAngle and Y is passed RampAngleY.
        Mpc4g2InitialGapCalculatorHelper.GetInitialGapLimits(new[] { xUpperLimit, xLowerLimit }, new[] { yUpperLimit, yLowerLimit }, expansionRange, this.RampAngle, this.RampAngleY,
            out xUpperInitialGapLimit, out xLowerInitialGapLimit, out yUpperInitialGapLimit, out yLowerInitialGapLimit);
    }

    /// <summary>
    /// Returns (valueOne − valueTwo) / sin(rampAngle) with the sign kept, so argument order decides
    /// the sign. Both values are read in reference units, and the result carries the gap reference
    /// unit.
    /// </summary>
    private PhysicalValue ComputeDisplacementInReferenceUnit(PhysicalValue valueOne, PhysicalValue valueTwo, PhysicalValue rampAngle)
    {
        double angle = rampAngle.ConvertValueTo(SystemUnitsProvider.Units.Radian);
        double resultInReferenceUnit = ((valueOne.ConvertToReference().Value - valueTwo.ConvertToReference().Value) / Math.Sin(angle));
        return new PhysicalValue((float)resultInReferenceUnit, SystemUnitsProvider.PhysicalQuantities.Gap.ReferenceUnit);
    }

    /// <inheritdoc />
    protected override void Initialize()
    {
        base.Initialize();

        // RampAngleY has to be assigned before ComputeDefaultGap runs, because that method reads
        // it through ComputeMaxDualProbeExpansionRange.
        this.RampAngleY = _defaultRampAngle;

        // The shift s, which is applied to both gaps, is scaled by the angle passed here,
        // RampAngle.
        this.ComputeDefaultGap(out var gap1, out var gap2, this.RampAngle);

        this.InitialGap1 = gap1;
        this.InitialGap2 = gap2;
    }

    /// <param name="gap1">Initial gap for the first channel.</param>
    /// <param name="gap2">Initial gap for the second channel.</param>
    /// <param name="rampAngle">The ramp angle.</param>
    private void ComputeDefaultGap(out PhysicalValue gap1, out PhysicalValue gap2, PhysicalValue rampAngle)
    {
        this.GetUpperLowerLimit(out var xUpperLimit, out var xLowerLimit, out var yUpperLimit, out var yLowerLimit);
        var maxDualProbeExpansionRange = this.ComputeMaxDualProbeExpansionRange(xUpperLimit, xLowerLimit, yUpperLimit, yLowerLimit);

        var lowerExpansionLimit = -DEFAULT_INITIAL_RANGE;
        // Example: a maximum range of 0.105 leaves (0.105 − 0.005) × 0.9 = 0.09 usable. At 30°, s
        // = (−0.005 + 0.09) × 0.5 = 0.0425.
        var usableExpansionRange = (maxDualProbeExpansionRange.ConvertToReference().Value - DEFAULT_INITIAL_RANGE) * DEFAULT_RANGE_USAGE;

        var s = (lowerExpansionLimit + usableExpansionRange) * Math.Sin(rampAngle.ConvertValueTo(SystemUnitsProvider.Units.Radian));

        // Each gap starts at the midpoint of its channel's limits. s is subtracted for X and added
        // for Y, so the two channels shift in opposite directions. With a limit sum of 1.0, g1 =
        // (1.0 − 0.0425) / 2 = 0.47875. Both gaps are then converted to the gap default unit and
        // rounded to two decimals.
        var g1 = ((xUpperLimit.ConvertToReference().Value + xLowerLimit.ConvertToReference().Value) - s) / 2;
        gap1 = new PhysicalValue((float)g1, SystemUnitsProvider.PhysicalQuantities.Gap.ReferenceUnit).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit).Round(2);
        var g2 = ((yUpperLimit.ConvertToReference().Value + yLowerLimit.ConvertToReference().Value) + s) / 2;
        gap2 = new PhysicalValue((float)g2, SystemUnitsProvider.PhysicalQuantities.Gap.ReferenceUnit).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit).Round(2);
    }

    private PhysicalValueRange GetExpansionRange()
    {
        this.GetUpperLowerLimit(out var xUpperLimit, out var xLowerLimit, out var yUpperLimit, out var yLowerLimit);
        // All four limits are moved to reference units so they can be compared and subtracted
        // directly against the reference-unit gaps.
        xUpperLimit = xUpperLimit.ConvertToReference();
        xLowerLimit = xLowerLimit.ConvertToReference();
        yUpperLimit = yUpperLimit.ConvertToReference();
        yLowerLimit = yLowerLimit.ConvertToReference();

        // X expansion
        var g1 = this.DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference();
        // X uses gap minus lower limit for the minimum side and upper limit minus gap for the
        // maximum side; Y below mirrors this. Example: X limits 0.5 and 2.0 with a gap of 1.0 at
        // 30° give 1.0 and 2.0.
        float xMinBoundaryValue = this.ComputeDisplacementInReferenceUnit(g1, ComparableHelper.Min(xUpperLimit, xLowerLimit), this.RampAngle).Value;
        float xMaxBoundaryValue = this.ComputeDisplacementInReferenceUnit(ComparableHelper.Max(xUpperLimit, xLowerLimit), g1, this.RampAngle).Value;

        // Y expansion
        var g2 = this.DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference();
        float yMinBoundaryValue = this.ComputeDisplacementInReferenceUnit(ComparableHelper.Max(yUpperLimit, yLowerLimit), g2, this.RampAngleY).Value;
        float yMaxBoundaryValue = this.ComputeDisplacementInReferenceUnit(g2, ComparableHelper.Min(yUpperLimit, yLowerLimit), this.RampAngleY).Value;

        // The minimum side is negated, and each side keeps the smaller of the two channel values,
        // so the range covers only what both probes can measure. The results are converted to the
        // expansion default unit.
        var minExpansion = SystemUnitsProvider.PhysicalQuantities.Expansion.DefaultUnit.ConvertFromReference(-Math.Min(xMinBoundaryValue, yMinBoundaryValue));
        var maxExpansion = SystemUnitsProvider.PhysicalQuantities.Expansion.DefaultUnit.ConvertFromReference(Math.Min(xMaxBoundaryValue, yMaxBoundaryValue));

        var sensorRange = new PhysicalValueRange(minExpansion, maxExpansion, SystemUnitsProvider.PhysicalQuantities.Expansion.DefaultUnit);

        // When RangeInverted is set, the range is flipped through Invert rather than recomputed.
        return this.RangeInverted ? sensorRange.Invert() : sensorRange;
    }

    /// <param name="upperLimitValue">The physical value upper limit.</param>
    /// <param name="lowerLimitValue">The physical value lower limit.</param>
    /// <param name="rampAngle">The ramp angle.</param>
    /// <returns>The probe range in micrometer.</returns>
    private static double ComputeProbeExpansionRange(PhysicalValue upperLimitValue, PhysicalValue lowerLimitValue, PhysicalValue rampAngle)
    {
        var upperLimitValueInMicrometers = upperLimitValue.ConvertToReference();
        var lowerLimitValueInMicrometers = lowerLimitValue.ConvertToReference();

        // The absolute difference of the limits is divided by sin(rampAngle), so the order of
        // upper and lower does not matter.
        return (Math.Abs(lowerLimitValueInMicrometers.Value - upperLimitValueInMicrometers.Value) / Math.Sin(rampAngle.ConvertValueTo(SystemUnitsProvider.Units.Radian)));
    }

    /// <summary>
    /// Initializes the <see cref="T:Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection" /> class.
    /// </summary>
    static Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection()
    {
        _defaultRampAngle = new PhysicalValue(10, SystemUnitsProvider.Units.Degree);

        const string tableName = "MPC4G2_ROTOR_EXPANSION_DUAL_TAPER_PB_PS";

        // Only RampAngleY is added as a persisted property. Everything else comes from the parent
        // definition chained in as the last argument.
        var properties = new IPropertyDefinition<Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection>[]
        {
            new ObjectDefinition<Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection, PhysicalValue>(nameof(RampAngleY), ps => ps.RampAngleY, (ps, rampAngle) => ps.RampAngleY = rampAngle)
        };

        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection>(tableName, properties, Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition);
    }
}
