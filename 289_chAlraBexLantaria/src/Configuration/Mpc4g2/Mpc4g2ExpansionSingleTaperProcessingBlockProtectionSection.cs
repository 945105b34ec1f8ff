/*
 * Works out the expansion range and default initial gaps for a taper protection section on a dual
 * channel with a single ramp. IsLeftRamp compares the X and Y channel slot indexes to decide which
 * channel's limits and gap parameters apply; only that channel is used for range math. The range
 * math divides gap differences by the sine of RampAngle. The range code converts every value to
 * reference units first and converts back to the default or property unit only at the end. The
 * processing-block constructor fills InitialGap1 and InitialGap2 from the limits, so limits and
 * RampAngle must be readable once the base constructor returns.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Helpers;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Abstract single-ramp variant. Its persisted definition adds an empty property list and
    /// chains to the base section's definition, so it persists only inherited properties.
    /// </summary>
    public abstract class Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection : Mpc4g2ExpansionTaperProcessingBlockProtectionSection
    {
        #region Fields

        /// <summary>
        /// Subtracted, in reference units, from the maximum probe expansion range before scaling
        /// when default gaps are computed.
        /// </summary>
        private const double DEFAULT_INITIAL_RANGE = 0.005;
        /// <summary>
        /// Fraction of the reduced range that default gaps use.
        /// </summary>
        private const double DEFAULT_RANGE_USAGE = 0.9;
        #endregion Fields

        #region Properties

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection;

        /// <summary>
        /// Provides the element definition of the current object.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc />
        [DependsOnProperty(nameof(InitialGap1)), DependsOnProperty(nameof(InitialGap2))]
        [DependsOnProperty(nameof(RampAngle))]
        [DependsOnProperty(nameof(RangeInverted))]
        public override PhysicalValueRange ExpansionRange => GetExpansionRange();

        /// <summary>
        /// Requires ProcessingBlock.Parent to be a Mpc4g2DualChannel. Otherwise the `as` casts
        /// yield null and the property throws.
        /// </summary>
        private bool IsLeftRamp => (ProcessingBlock.Parent as Mpc4g2DualChannel).XSingleChannelSlot.Index < (ProcessingBlock.Parent as Mpc4g2DualChannel).YSingleChannelSlot.Index;

        /// <summary>
        /// The persisted element definition for objects of the <see cref="Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection"/> type.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection>("Mpc4g2ExTaperPrBlPrSection", new IPropertyDefinition<Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection>[] { }, Mpc4g2ExpansionTaperProcessingBlockProtectionSection.PersistanceDefinition);
        #endregion Properties

        /// <summary>
        /// Seeds both initial gaps at construction. The Guid constructor below does not set them.
        /// </summary>
        protected Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection(Mpc4g2ExpansionSingleTaperProcessingBlock processingBlock) : base(processingBlock)
        {
            InitializeDefaultGap(out PhysicalValue value1, out PhysicalValue value2);
            InitialGap1 = value1;
            InitialGap2 = value2;
        }

        protected Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Uses only one channel's limits: the X pair for a left ramp, otherwise the Y pair; the
        /// other pair is ignored. The result is labelled in the expansion reference unit.
        /// </summary>
        public override PhysicalValue ComputeMaxDualProbeExpansionRange(PhysicalValue xUpperLimitValue, PhysicalValue xLowerLimitValue, PhysicalValue yUpperLimitValue, PhysicalValue yLowerLimitValue)
        {
            return new PhysicalValue((float)(IsLeftRamp ? ComputeProbeExpansionRange(xUpperLimitValue, xLowerLimitValue) : ComputeProbeExpansionRange(yUpperLimitValue, yLowerLimitValue)),
                SystemUnitsProvider.PhysicalQuantities.Expansion.ReferenceUnit, true);
        }

        /// <inheritdoc />
        public override void GetInitialGapLimits(PhysicalValueRange expansionRange, out PhysicalValue xUpperInitialGapLimit, out PhysicalValue xLowerInitialGapLimit, out PhysicalValue yUpperInitialGapLimit,
                                                 out PhysicalValue yLowerInitialGapLimit)
        {
            // Each array is ordered upper then lower. The same RampAngle is passed for both
            // channels.
            var xLimits = new[] { GetXUpperLimit(), GetXLowerLimit() };
            var yLimits = new[] { GetYUpperLimit(), GetYLowerLimit() };
            Mpc4g2InitialGapCalculatorHelper.GetInitialGapLimits(xLimits, yLimits, expansionRange, RampAngle, RampAngle, out xUpperInitialGapLimit, out xLowerInitialGapLimit, out yUpperInitialGapLimit,
                                                                 out yLowerInitialGapLimit);
        }

        /// <summary>
        /// Keeps the sign of valueOne minus valueTwo, divided by sin(RampAngle). The result is
        /// labelled in the gap reference unit. A zero ramp angle divides by zero.
        /// </summary>
        private PhysicalValue ComputeDisplacementInReferenceUnit(PhysicalValue valueOne, PhysicalValue valueTwo)
        {
            return new PhysicalValue((float)((valueOne.ConvertToReference().Value - valueTwo.ConvertToReference().Value)
                                     / Math.Sin(RampAngle.ConvertValueTo(SystemUnitsProvider.Units.Radian))), SystemUnitsProvider.PhysicalQuantities.Gap.ReferenceUnit, true);
        }

        private void InitializeDefaultGap(out PhysicalValue gap1, out PhysicalValue gap2)
        {
            // Example, left ramp: channel 1 limits 2.0 and 0.5, sin 0.5. Max range is 1.5/0.5 =
            // 3.0. Range is (3.0 - 0.005) * 0.9 = 2.6955. Gap1 is (2.5 - 2.6905 * 0.5) / 2 ≈
            // 0.5776. Gap2 is the plain midpoint of channel 2's limits.
            GetUpperLowerLimit(out var upperLimit1, out var lowerLimit1, out var upperLimit2, out var lowerLimit2);
            //we use 90% of the total expansion range by default
            var range = (ComputeMaxDualProbeExpansionRange(upperLimit1, lowerLimit1, upperLimit2, lowerLimit2).ConvertToReference().Value - DEFAULT_INITIAL_RANGE) * DEFAULT_RANGE_USAGE;
            var sinus = Math.Sin(RampAngle.ConvertValueTo(SystemUnitsProvider.Units.Radian));

            double defaultGap1Value;
            double defaultGap2Value;
            // A left ramp shifts gap1 below its midpoint. Otherwise gap2 is shifted above its
            // midpoint by the same amount.
            if (IsLeftRamp)
            {
                defaultGap1Value = (upperLimit1.ConvertToReference().Value + lowerLimit1.ConvertToReference().Value - ( -0.005 + range) * sinus) / 2;
                defaultGap2Value = (upperLimit2.ConvertToReference().Value + lowerLimit2.ConvertToReference().Value) / 2;
            }
            else
            {
                defaultGap1Value = (upperLimit1.ConvertToReference().Value + lowerLimit1.ConvertToReference().Value) / 2;
                defaultGap2Value = (upperLimit2.ConvertToReference().Value + lowerLimit2.ConvertToReference().Value + ( -0.005 + range) * sinus) / 2;
            }
            // Rounding to two decimals happens after conversion, so it is in the gap default unit.
            gap1 = new PhysicalValue((float)defaultGap1Value, SystemUnitsProvider.PhysicalQuantities.Gap.ReferenceUnit, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit).Round(2);
            gap2 = new PhysicalValue((float)defaultGap2Value, SystemUnitsProvider.PhysicalQuantities.Gap.ReferenceUnit, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit).Round(2);
        }

        private PhysicalValueRange GetExpansionRange()
        {
            // All four limits are converted to reference units before any comparison or
            // subtraction.
            GetUpperLowerLimit(out var xUpperLimit, out var xLowerLimit, out var yUpperLimit, out var yLowerLimit);
            xUpperLimit = xUpperLimit.ConvertToReference();
            xLowerLimit = xLowerLimit.ConvertToReference();
            yUpperLimit = yUpperLimit.ConvertToReference();
            yLowerLimit = yLowerLimit.ConvertToReference();

            var propertyUnit = SystemUnitsProvider.PhysicalQuantities.Expansion.DefaultUnit;

            PhysicalValueRange expansionRange;
            // Example, left ramp: X limits 0.5 and 2.0, gap 1.0, sin 0.5. Max is (1.0 - 0.5) / 0.5
            // = 1.0, so the lower bound is -1.0. The upper bound is (2.0 - 1.0) / 0.5 = 2.0,
            // giving [-1.0, 2.0].
            if (IsLeftRamp)
            {
                var gapValue = DcDomainParameters1.GetGapInEngineeringUnit().ConvertToReference();
                // The lower bound is the negated distance from the gap down to the smaller X
                // limit, not the distance to the upper limit.
                var bottomValue = ComparableHelper.Min(xUpperLimit, xLowerLimit).ConvertToReference();
                var expansionRangeMax = ComputeDisplacementInReferenceUnit(gapValue, bottomValue);
                var expansionRangeMin = new PhysicalValue(-expansionRangeMax.Value, expansionRangeMax.Unit, true);
                var topValue = ComparableHelper.Max(xUpperLimit, xLowerLimit).ConvertToReference();
                var middleValue = ComputeDisplacementInReferenceUnit(topValue, gapValue);
                expansionRange = new PhysicalValueRange(expansionRangeMin.ConvertValueTo(propertyUnit), middleValue.ConvertValueTo(propertyUnit), propertyUnit);
            }
            else
            {
                // Mirror of the left case using channel 2 and the Y limits. Here the larger Y
                // limit serves as the bottom and the smaller as the top, so the differences are
                // taken in the opposite order.
                var gapValue = DcDomainParameters2.GetGapInEngineeringUnit().ConvertToReference();
                var bottomValue = ComparableHelper.Max(yUpperLimit, yLowerLimit).ConvertToReference();
                var expansionRangeMax = ComputeDisplacementInReferenceUnit(bottomValue, gapValue);
                var expansionRangeMin = new PhysicalValue(-expansionRangeMax.Value, expansionRangeMax.Unit, true);
                var topValue = ComparableHelper.Min(yUpperLimit, yLowerLimit).ConvertToReference();
                var middleValue = ComputeDisplacementInReferenceUnit(gapValue, topValue);
                expansionRange = new PhysicalValueRange(expansionRangeMin.ConvertValueTo(propertyUnit), middleValue.ConvertValueTo(propertyUnit), propertyUnit);
            }
            // RangeInverted only flips the finished range. The values computed above are
            // unchanged.
            return RangeInverted ? expansionRange.Invert() : expansionRange;
        }

        /// <summary>
        /// Math.Abs makes the argument order irrelevant. Equal limits give zero.
        /// </summary>
        private double ComputeProbeExpansionRange(PhysicalValue upperLimitValue, PhysicalValue lowerLimitValue)
        {
            return Math.Abs(lowerLimitValue.ConvertToReference().Value - upperLimitValue.ConvertToReference().Value) / Math.Sin(RampAngle.ConvertValueTo(SystemUnitsProvider.Units.Radian));
        }
    }
}
