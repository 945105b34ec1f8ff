/*
 * Configures the protection settings for a differential expansion measurement that uses two probes
 * on two tapers, each with its own ramp angle: the inherited RampAngle for X and RampAngleY for Y.
 * RampAngleY is persisted, validated and defaults to 10 degrees. Initialize sets RampAngleY first
 * and then derives default initial gaps through ComputeDefaultGap, which depends on
 * ComputeMaxDualProbeExpansionRange. ExpansionRange is recomputed on every read by
 * GetExpansionRange. It uses both probes' limits, the current gaps and both sines, and it takes
 * the tighter probe on each side.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection : Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection
    {
        /// <summary>
        /// Built once in the static constructor; it adds RampAngleY on top of the base section's
        /// persisted properties.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection> PersistanceDefinition;

        /// <summary>
        /// Reference expansion units; ComputeDefaultGap uses the negative of this value as the
        /// default range start and subtracts it from the maximum range.
        /// </summary>
        private const double DEFAULT_INITIAL_RANGE = 0.005;
        /// <summary>
        /// Fraction of the remaining usable range, after DEFAULT_INITIAL_RANGE is removed, that the
        /// default gaps are centred on.
        /// </summary>
        private const double DEFAULT_RANGE_USAGE = 0.9;

        /// <summary>
        /// Ten degrees, created in the static constructor; Initialize assigns it to RampAngleY.
        /// </summary>
        private static readonly PhysicalValue _defaultRampAngle;

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The value is not cached: each read recalculates it from these properties and from the
        /// gaps held in DcDomainParameters1 and DcDomainParameters2.
        /// </summary>
        [DependsOnProperty(nameof(InitialGap1))]
        [DependsOnProperty(nameof(InitialGap2))]
        [DependsOnProperty(nameof(RampAngle))]
        [DependsOnProperty(nameof(RampAngleY))]
        [DependsOnProperty(nameof(RangeInverted))]
        public override PhysicalValueRange ExpansionRange => GetExpansionRange();

        /// <summary>
        /// Ramp angle of the Y taper, kept in the property store through GetValue and SetValue.
        /// GetValidationRules raises an activation error if it is null or outside MinRampAngle to
        /// MaxRampAngle.
        /// </summary>
        [LocalizedDisplayName(typeof(Lantaria.Localization.Packages.Vm600.ProcessingBlocks), nameof(Lantaria.Localization.Packages.Vm600.ProcessingBlocks.RampAngleAlpha2))]
        public PhysicalValue RampAngleY
        {
            get => GetValue<PhysicalValue>();
            set => SetValue(value);
        }

        protected Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection(Mpc4g2DifferentialExpansionDualTaperProcessingBlock processingBlock)
            : base(processingBlock)
        {
        }

        protected Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Each probe's span is the absolute difference of its limits divided by the sine of its
        /// own angle, and the smaller span is returned so the range fits both probes. Example: X
        /// limits 2 and 0 at 30° give 4, Y limits 3 and 0 at 30° give 6, so the result is 4 in the
        /// expansion reference unit.
        /// </summary>
        public override PhysicalValue ComputeMaxDualProbeExpansionRange(PhysicalValue xUpperLimitValue, PhysicalValue xLowerLimitValue, PhysicalValue yUpperLimitValue, PhysicalValue yLowerLimitValue)
        {
            var xRange = ComputeProbeExpansionRange(xUpperLimitValue, xLowerLimitValue, RampAngle);
            var yRange = ComputeProbeExpansionRange(yUpperLimitValue, yLowerLimitValue, RampAngleY);

            return new PhysicalValue((float)Math.Min(xRange, yRange), SystemUnitsProvider.PhysicalQuantities.Expansion.ReferenceUnit);
        }

        public override void GetInitialGapLimits(PhysicalValueRange expansionRange, out PhysicalValue xUpperInitialGapLimit, out PhysicalValue xLowerInitialGapLimit, out PhysicalValue yUpperInitialGapLimit, out PhysicalValue yLowerInitialGapLimit)
        {
            // Both arrays are ordered upper then lower, and the helper receives them in that
            // order.
            var xExpansionRange = new[]
            {
                GetXUpperLimit(),
                GetXLowerLimit(),
            };

            var yExpansionRange = new[]
            {
                GetYUpperLimit(),
                GetYLowerLimit(),
            };

            // The gap limit calculation itself is delegated, with both ramp angles so that each
            // probe uses its own taper.
            Lantaria.Mpc4g2.Configuration.Global.Helpers.Mpc4g2InitialGapCalculatorHelper.GetInitialGapLimits(xExpansionRange, yExpansionRange, expansionRange, RampAngle, RampAngleY,
                out xUpperInitialGapLimit, out xLowerInitialGapLimit, out yUpperInitialGapLimit, out yLowerInitialGapLimit);
        }

        public override ValidationRuleSet GetValidationRules()
        {
            var rules = base.GetValidationRules();
            // The range rule only runs when RampAngleY is non-null, so a null angle yields the
            // not-null error alone.
            var slaveRules = new List<IValidationRule>
            {
                new IsNotNullValidationRule<Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection, PhysicalValue>(ValidationResultLevel.ActivationError, ps => ps.RampAngleY),
                new RangeValidationRule<Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection, PhysicalValue>(ValidationResultLevel.ActivationError, ps => ps.RampAngleY, MinRampAngle, MaxRampAngle, true, true, null, ps => ps.RampAngleY != null)
            };

            // These rules are combined with the base section's rules in one set keyed by the
            // runtime type.
            return new ValidationRuleSet(GetType(), slaveRules, rules);
        }

        static Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection()
        {
            // Assigned before PersistanceDefinition is built, and only ever read later by
            // Initialize.
            _defaultRampAngle = new PhysicalValue(10, SystemUnitsProvider.Units.Degree);
            // RampAngleY is the only property this class adds to persistence; usesDefaultValue is
            // set for it.
            var properties = new IPropertyDefinition<Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection>[]
            {
                new ObjectDefinition<Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection, PhysicalValue>(nameof(RampAngleY),
                                                                                                                         section => section.RampAngleY,
                                                                                                                         (section, rampAngle) => section.RampAngleY = rampAngle, usesDefaultValue: true)
            };

            // The base section's definition is passed along so that inherited properties keep
            // being persisted with this type.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection>(properties, Mpc4g2ExpansionDualTaperProcessingBlockProtectionSection.PersistanceDefinition);
        }

        private PhysicalValue ComputeDisplacementInReferenceUnit(PhysicalValue valueOne, PhysicalValue valueTwo, PhysicalValue rampAngle)
        {
            // Returns (valueOne − valueTwo) / sin(rampAngle) in the gap reference unit; for
            // example, a difference of 1 at 30° gives 2. An angle of 0 makes the double division
            // produce infinity or NaN.
            return new PhysicalValue((float)((valueOne.ConvertToReference().Value - valueTwo.ConvertToReference().Value) / Math.Sin(rampAngle.ConvertValueTo(SystemUnitsProvider.Units.Radian))), SystemUnitsProvider.PhysicalQuantities.Gap.ReferenceUnit);
        }

        protected override void Initialize()
        {
            // Runs before the defaults below, which read RampAngle and the probe limits.
            base.Initialize();
            // Must be set before ComputeDefaultGap, because ComputeMaxDualProbeExpansionRange
            // inside it reads RampAngleY.
            RampAngleY = _defaultRampAngle;
            // Only the X ramp angle is passed here, so both default gaps use sin(RampAngle), while
            // the maximum range uses both angles.
            ComputeDefaultGap(out var gap1, out var gap2, RampAngle);
            InitialGap1 = gap1;
            InitialGap2 = gap2;
        }

        private void ComputeDefaultGap(out PhysicalValue gap1, out PhysicalValue gap2, PhysicalValue rampAngle)
        {
            GetUpperLowerLimit(out var xUpperLimit, out var xLowerLimit, out var yUpperLimit, out var yLowerLimit);

            var maxRange = ComputeMaxDualProbeExpansionRange(xUpperLimit, xLowerLimit, yUpperLimit, yLowerLimit);

            var defaultMin = -DEFAULT_INITIAL_RANGE;
            // Example: a maxRange of 0.015 gives (0.015 − 0.005) × 0.9 = 0.009, and adding
            // defaultMin gives 0.004.
            var defaultMaxMinusDefaultMin = (maxRange.ConvertToReference().Value - DEFAULT_INITIAL_RANGE) * DEFAULT_RANGE_USAGE;
            var rampAngleSin = Math.Sin(rampAngle.ConvertValueTo(SystemUnitsProvider.Units.Radian));
            // The X gap is the midpoint of the X limits shifted down by half of that offset times
            // the sine. With 0.004 and 30°, the sine term is 0.002, so gap1 = (xUpper + xLower −
            // 0.002) / 2.
            var computedDefaultGapValue1 = ((xUpperLimit.ConvertToReference().Value + xLowerLimit.ConvertToReference().Value) - (defaultMin + defaultMaxMinusDefaultMin) * rampAngleSin) / 2;

            // Converted from the gap reference unit to the default gap unit and rounded to two
            // decimals.
            gap1 = new PhysicalValue((float)computedDefaultGapValue1, SystemUnitsProvider.PhysicalQuantities.Gap.ReferenceUnit).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit).Round(2);

            // The Y gap uses the same offset with the opposite sign, because the Y probe sits on
            // the opposite taper.
            var computedDefaultGapValue2 = ((yUpperLimit.ConvertToReference().Value + yLowerLimit.ConvertToReference().Value) + (defaultMin + defaultMaxMinusDefaultMin) * rampAngleSin) / 2;

            gap2 = new PhysicalValue((float)computedDefaultGapValue2, SystemUnitsProvider.PhysicalQuantities.Gap.ReferenceUnit).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit).Round(2);
        }

        private PhysicalValueRange GetExpansionRange()
        {
            GetUpperLowerLimit(out var xUpperLimit, out var xLowerLimit, out var yUpperLimit, out var yLowerLimit);

            // All limits are brought to reference units so they can be subtracted directly from
            // the reference gaps below.
            xUpperLimit = xUpperLimit.ConvertToReference();
            xLowerLimit = xLowerLimit.ConvertToReference();
            yUpperLimit = yUpperLimit.ConvertToReference();
            yLowerLimit = yLowerLimit.ConvertToReference();

            var gap1 = DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference();
            // X room on each side: (gap1 − lower X) / sin and (upper X − gap1) / sin. Min and Max
            // make the order of the two limits irrelevant.
            var deltaX1 = ComputeDisplacementInReferenceUnit(gap1, ComparableHelper.Min(xUpperLimit, xLowerLimit), RampAngle);
            var deltaX2 = ComputeDisplacementInReferenceUnit(ComparableHelper.Max(xUpperLimit, xLowerLimit), gap1, RampAngle);

            var gap2 = DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference();
            // Y uses the mirrored differences, (upper Y − gap2) and (gap2 − lower Y), so Y limits
            // the same expansion sides in reverse.
            var deltaY1 = ComputeDisplacementInReferenceUnit(ComparableHelper.Max(yUpperLimit, yLowerLimit), gap2, RampAngleY);
            var deltaY2 = ComputeDisplacementInReferenceUnit(gap2, ComparableHelper.Min(yUpperLimit, yLowerLimit), RampAngleY);

            // The tighter probe wins on each side. Example: X limits 0 to 4 with gap1 = 1, Y
            // limits 0 to 4 with gap2 = 3, both at 30°, give deltas of 2 and 6 on each probe, so
            // the range is −2 to 6. The Values are read as expansion reference values.
            var minValue = SystemUnitsProvider.PhysicalQuantities.Expansion.DefaultUnit.ConvertFromReference(-Math.Min(deltaX1.Value, deltaY1.Value));
            var maxValue = SystemUnitsProvider.PhysicalQuantities.Expansion.DefaultUnit.ConvertFromReference(Math.Min(deltaX2.Value, deltaY2.Value));

            var range = new PhysicalValueRange(minValue, maxValue, SystemUnitsProvider.PhysicalQuantities.Expansion.DefaultUnit);

            // When RangeInverted is set, the computed range is flipped with Invert before it is
            // returned.
            return RangeInverted
                ? range.Invert()
                : range;
        }

        /// <summary>
        /// Absolute value, so the order of the two limits does not matter; the result is in
        /// reference units divided by the sine of the angle.
        /// </summary>
        private static double ComputeProbeExpansionRange(PhysicalValue upperLimitValue, PhysicalValue lowerLimitValue, PhysicalValue rampAngle)
        {
            return Math.Abs(lowerLimitValue.ConvertToReference().Value - upperLimitValue.ConvertToReference().Value) / Math.Sin(rampAngle.ConvertValueTo(SystemUnitsProvider.Units.Radian));
        }
    }
}
