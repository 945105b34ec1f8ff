/*
 * Extends the DC-domain parameters with a persisted UseMidRangeGap flag. While the flag is set,
 * Gap is replaced by the midpoint of the sensor system's position range, expressed in the default
 * gap unit. The midpoint is recomputed after the parent chain changes and when the flag is
 * assigned true, and Gap is written only when the midpoint differs from the current gap.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.TransferFunctions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    public class DcDomainWithMidRangeParameters : DcDomainParameters
    {
        /// <summary>
        /// Stored as "DCDomainWithMidRange"; it adds only UseMidRangeGap and inherits every other
        /// property definition from the DC definition.
        /// </summary>
        public new static readonly PersistedElementDefinition<DcDomainWithMidRangeParameters> PersistanceDefinition = new PersistedElementDefinition<DcDomainWithMidRangeParameters>(
            "DCDomainWithMidRange",
            baseElementDefinition: DcDomainParameters.PersistanceDefinition,
            propertyDefinitions: new ObjectDefinition<DcDomainWithMidRangeParameters, bool>("UseMidRangeGap", parameters => parameters.UseMidRangeGap, (parameters, useMidRangeGap) => parameters.UseMidRangeGap = useMidRangeGap)
        )
        {
            DefaultObjectCreator = () => new DcDomainWithMidRangeParameters()
        };

        public bool UseMidRangeGap
        {
            get { return GetValue<bool>(); }
            set { SetValue(value); }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public DcDomainWithMidRangeParameters()
        {
        }

        public DcDomainWithMidRangeParameters(PhysicalQuantity physicalQuantity)
            : base(physicalQuantity)
        {

        }

        public override void HandleParentChainChanged()
        {
            // The base updates the quantity and the gap first, so the midpoint then overrides any
            // gap that step left behind.
            base.HandleParentChainChanged();

            if (UseMidRangeGap)
            {
                UpdateMidRangeGap();
            }
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            // Turning the flag off leaves the last computed gap in place.
            if (propertyName == nameof(UseMidRangeGap))
            {
                if (UseMidRangeGap)
                {
                    UpdateMidRangeGap();
                }
            }
            else if (propertyName == nameof(PositionRangeInGapUnit))
            {
                if ((bool)(object)newValue)
                {
                    UpdateMidRangeGap();
                }
            }
        }

        /// <summary>
        /// AlmostEquals prevents writing a gap that differs only slightly, which avoids needless
        /// change handling.
        /// </summary>
        private void UpdateMidRangeGap()
        {
            var gap = GetMidRangeGap();

            if (gap != null && !gap.AlmostEquals(Gap))
            {
                Gap = gap;
            }
        }

        /// <summary>
        /// Returns null when there is no sensor chain, when the range is not a PhysicalValueRange,
        /// or when its unit is outside the gap units group.
        /// </summary>
        private PhysicalValue GetMidRangeGap()
        {
            var sensorChain = StaticDataEntityWithInputProvider?.InputProvider?.InputChannel?.SensorChain;

            if (sensorChain == null)
            {
                return null;
            }

            var positionRangeInEngineeringUnit =
                sensorChain.GetPhysicalValueRange(TransferFunctionCalculationMode.RangeCalculation, sensorChain.SensorSystemRange,
                    out var handleOutOfRange);

            // The type pattern also rejects a null range.
            if (positionRangeInEngineeringUnit is not PhysicalValueRange positionPhysicalValueRange)
            {
                return null;
            }

            if (!SystemUnitsProvider.PhysicalQuantities.Gap.UnitsGroup.Equals(positionPhysicalValueRange.Unit.UnitsGroup))
            {
                return null;
            }

            // The midpoint is the average of the bounds: a range of 0.5 to 4.5 gives 2.5 in the
            // range's unit, which is then converted to the default gap unit.
            var positionInRangeInEngineeringUnit = new PhysicalValue(
                (positionPhysicalValueRange.MaximumValue + positionPhysicalValueRange.MinimumValue) / 2,
                positionPhysicalValueRange.Unit);
            
            return positionInRangeInEngineeringUnit.ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit);
        }
    }
}
