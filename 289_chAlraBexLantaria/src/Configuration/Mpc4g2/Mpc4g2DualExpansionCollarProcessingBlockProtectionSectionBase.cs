/*
 * Computes the nominal gaps and the expansion range of an expansion-collar protection section from
 * the two gap limits of each of its two channels. GetNominalGap takes the larger limit of each
 * channel, in the gap default unit rounded to two decimals. Initialize runs it after base
 * initialization to seed InitialGap1 and InitialGap2. GetExpansionRange works in reference units:
 * it takes each channel's smaller limit and measures how far that channel's configured gap lies
 * above it. Channel 1's margin forms the negative end and channel 2's the positive end, and the
 * range is inverted when RangeInverted is set.
 */
using ch.AlraBex.Lantaria.Persistance.Definitions;
using DependsOnPropertyAttribute = ch.AlraBex.Lantaria.DependsOnPropertyAttribute;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase
    : Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection
{
    #region public fields

    public static readonly PersistedElementDefinition<Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase>
        PersistanceDefinition = new(nameof(Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase),
            new ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase>[]
            {
            }, Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection.PersistanceDefinition);

    #endregion

    /// <inheritdoc />
    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The attributes declare InitialGap1, InitialGap2 and RangeInverted as the properties this
    /// computed range depends on. The value is recalculated on every read.
    /// </summary>
    [DependsOnProperty(nameof(InitialGap1))]
    [DependsOnProperty(nameof(InitialGap2))]
    [DependsOnProperty(nameof(RangeInverted))]
    public override PhysicalValueRange ExpansionRange => GetExpansionRange();

    #region protected constructor

    /// <summary>
    ///     Initializes a new instance of the <see cref="Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase" /> class.
    /// </summary>
    protected Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase(
        Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock processingBlock) : base(processingBlock)
    {
    }

    /// <summary>
    ///     Initializes a new instance of the
    ///     <see cref="Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase" /> class.
    /// </summary>
    protected Mpc4g2DualExpansionCollarProcessingBlockProtectionSectionBase(Guid id) : base(id)
    {
    }

    #endregion

    /// <summary>
    ///     Gets the nominal gap.
    /// </summary>
    /// <param name="gap1">The gap1.</param>
    /// <param name="gap2">The gap2.</param>
    public void GetNominalGap(out PhysicalValue gap1, out PhysicalValue gap2)
    {
        // Both pairs of limits are fetched together; A and B within a pair are not assumed to be
        // in any order.
        GetUpperLowerLimit(out var gap1LimitA, out var gap1LimitB, out var gap2LimitA, out var gap2LimitB);
        // Each channel keeps the larger of its two limits. For example, limits of 0.5 and 2.5 give
        // 2.5 whichever of A or B holds it.
        var duc1P = gap1LimitA >= gap1LimitB ? gap1LimitA : gap1LimitB;
        var duc1N = gap2LimitA >= gap2LimitB ? gap2LimitA : gap2LimitB;
        // Converting to the gap default unit before Round(2) means the two decimals are counted in
        // that unit.
        gap1 = duc1P.ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit)
            .Round(2);
        gap2 = duc1N.ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit)
            .Round(2);
    }

    /// <inheritdoc />
    protected override void Initialize()
    {
        // The gaps are derived only once, here, after base initialization, from whatever limits
        // are set at that moment.
        base.Initialize();
        GetNominalGap(out var initialGap1, out var initialGap2);
        InitialGap1 = initialGap1;
        InitialGap2 = initialGap2;
    }

    protected PhysicalValueRange GetExpansionRange()
    {
        var expansionUnit = SystemUnitsProvider.PhysicalQuantities.Expansion.DefaultUnit;

        GetUpperLowerLimit(out var gap1LimitA, out var gap1LimitB, out var gap2LimitA, out var gap2LimitB);

        // All four limits are brought to reference units so that they can be compared and
        // subtracted against the configured gaps in a single unit.
        gap1LimitA = gap1LimitA.ConvertToReference();
        gap1LimitB = gap1LimitB.ConvertToReference();
        gap2LimitA = gap2LimitA.ConvertToReference();
        gap2LimitB = gap2LimitB.ConvertToReference();

        // The smaller limit of each channel is the bottom from which the margin is measured.
        var gap1Bottom = gap1LimitA <= gap1LimitB ? gap1LimitA : gap1LimitB;
        var gap2Bottom = gap2LimitA <= gap2LimitB ? gap2LimitA : gap2LimitB;

        // Margin is the configured gap minus the bottom. For example, a gap of 10 with limits 4
        // and 16 gives a margin of 10 − 4 = 6.
        var gap1Margin = DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference() - gap1Bottom;
        var gap2Margin = DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference() - gap2Bottom;

        // Channel 1's margin is negated to form the lower end and channel 2's margin forms the
        // upper end, both in the expansion default unit. Margins of 6 and 3 give a range from −6
        // to 3.
        var expansionRange = new PhysicalValueRange(-gap1Margin.ConvertValueTo(expansionUnit), gap2Margin.ConvertValueTo(expansionUnit),
            expansionUnit);

        return RangeInverted ? expansionRange.Invert() : expansionRange;
    }
}
