/*
 * Holds the settings of a DC-domain measurement: the physical quantity, an inversion flag, a gap
 * value and averaging, which are persisted on top of the base domain parameters. Most computations
 * reach the sensor chain through StaticDataEntityWithInputProvider, InputProvider and
 * InputChannel, and return null when any link in that path is missing. The gap can be stored in an
 * electrical unit (voltage or current) or an engineering unit, and the transfer function engine
 * converts between the two. When the parent chain changes, or PhysicalQuantity is assigned, the
 * quantity is taken again from the closest hardware parent, and the gap's unit is replaced if it
 * no longer fits. Default display bounds for the amplitude come from the entity owner, are
 * converted to the quantity's default unit and are then integrated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.TransferFunctions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    public class DcDomainParameters : DomainParameters.DomainParameters, DomainParameters.IAveragingDomainParameters
    {
        /// <summary>
        /// Stored under "DCDomain" with four own properties; the remaining properties come from the
        /// base definition, and the default creator uses the parameterless constructor, so a loaded
        /// object starts with IsInverted false before stored values are applied.
        /// </summary>
        public new static readonly PersistedElementDefinition<DcDomainParameters> PersistanceDefinition = new PersistedElementDefinition<DcDomainParameters>(
            "DCDomain",
            new ObjectDefinition<DcDomainParameters, PhysicalQuantity>("PhysicalQuantity", parameters => parameters.PhysicalQuantity, (parameters, physicalQuantity) => parameters.PhysicalQuantity = physicalQuantity),
            new ObjectDefinition<DcDomainParameters, bool>("IsInverted", parameters => parameters.IsInverted, (parameters, isInverted) => parameters.IsInverted = isInverted),
            new ObjectDefinition<DcDomainParameters, PhysicalValue>("Gap", parameters => parameters.Gap, (parameters, gap) => parameters.Gap = gap),
            new ObjectDefinition<DcDomainParameters, DomainParameters.Averaging>("Averaging", parameters => parameters.Averaging, (parameters, averaging) => parameters.Averaging = averaging),
            baseElementDefinition: DomainParameters.DomainParameters.PersistanceDefinition
        )
        {
            DefaultObjectCreator = () => new DcDomainParameters()
        };

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        [LocalizedDisplayName(typeof(ProcessingBlocks), "RangeInverted")]
        public bool IsInverted
        {
            get { return GetValue<bool>();}
            set { SetValue(value);}
        }

        [LocalizedDisplayName(typeof(ProcessingBlocks), "InitialGap")]
        public PhysicalValue Gap
        {
            get { return GetValue<PhysicalValue>();}
            set { SetValue(value); }
        }

        /// <summary>
        /// True when the gap's units group matches any of four groups: gap voltage, gap current,
        /// voltage or current. It throws on a null Gap, so every caller in this class checks Gap
        /// for null first.
        /// </summary>
        public bool IsGapInElectricalUnit
        {
            get
            {
                if (Gap == null)
                {
                    throw new InvalidOperationException($"{nameof(Gap)} must not be null");
                }

                return SystemUnitsProvider.PhysicalQuantities.GapVoltage.UnitsGroup.Equals(Gap.Unit.UnitsGroup) ||
                       SystemUnitsProvider.PhysicalQuantities.GapCurrent.UnitsGroup.Equals(Gap.Unit.UnitsGroup) ||
                       SystemUnitsProvider.PhysicalQuantities.Voltage.UnitsGroup.Equals(Gap.Unit.UnitsGroup) ||
                       SystemUnitsProvider.PhysicalQuantities.Current.UnitsGroup.Equals(Gap.Unit.UnitsGroup);
            }
        }

        [DependsOnProperty(nameof(Parent))]
        public IDomainStaticDataEntityWithInputProvider StaticDataEntityWithInputProvider
        {
            get { return GetValue<IDomainStaticDataEntityWithInputProvider>(); }
        }

        public IEnumerable<PhysicalQuantity> GapPossiblePhysicalQuantities
        {
            get
            {
                // No sensor chain means there is nothing to ask for compatible quantities, so the
                // result is null rather than an empty sequence.
                if (StaticDataEntityWithInputProvider?.InputProvider?.InputChannel?.SensorChain == null)
                {
                    return null;
                }

                return DcDomainParametersPhysicalQuantitiesProvider.Instance.GetCompatiblePhysicalQuantities(StaticDataEntityWithInputProvider);
            }
        }

        [DependsOnProperty(nameof(Gap))]
        [DependsOnProperty(nameof(Parent))]
        public PhysicalValueRange PositionRangeInGapUnit
        {
            get
            {
                // The range needs both the sensor chain and a gap that could be expressed in
                // engineering units; a failed electrical-to-engineering conversion yields null
                // here as well.
                var sensorChain = StaticDataEntityWithInputProvider?.InputProvider?.InputChannel?.SensorChain;
                PhysicalValue gap = GetGapInEngineeringUnit()?.ConvertToReference();

                if (sensorChain == null || gap == null)
                {
                    return null;
                }

                // The sensor system range is converted into the gap's reference unit so that the
                // gap can be subtracted bound by bound; the out value is discarded.
                PhysicalValueRange positionRangeInEngineeringUnit =
                    sensorChain.GetPhysicalValueRange(TransferFunctionCalculationMode.RangeCalculation, sensorChain.SensorSystemRange, out var _)
                        .ConvertTo(gap.Unit);

                // Inversion negates both bounds without swapping them. Example: a range of 0 to 4
                // with a gap of 1.5 gives -1.5 to 2.5, and with IsInverted it gives minimum 1.5
                // and maximum -2.5.
                var multiplier = IsInverted ? -1 : 1;

                return new PhysicalValueRange(
                    (positionRangeInEngineeringUnit.MinimumValue - gap.Value) * multiplier,
                    (positionRangeInEngineeringUnit.MaximumValue - gap.Value) * multiplier,
                    gap.Unit);
            }
        }

        public override DataEntityDomain DataEntityDomain
        {
            get { return DataEntityDomain.DcDomain; }
        }

        public DomainParameters.Averaging Averaging
        {
            get { return GetValue<DomainParameters.Averaging>(); }
            set { SetValue(value); }
        }

        /// <summary>
        /// IsInverted is set explicitly so that the stored value exists from construction onwards.
        /// </summary>
        public DcDomainParameters()
        {
            IsInverted = false;
        }

        public DcDomainParameters(PhysicalQuantity physicalQuantity)
            : this()
        {
            // Both overloads reject a null argument with ArgumentNullException before storing it.
            PhysicalQuantity = physicalQuantity ?? throw new ArgumentNullException(nameof(physicalQuantity));
        }

        public DcDomainParameters(PhysicalQuantity physicalQuantity, PhysicalValue gap) : this()
        {
            PhysicalQuantity = physicalQuantity ?? throw new ArgumentNullException(nameof(physicalQuantity));
            Gap = gap ?? throw new ArgumentNullException(nameof(gap));
        }

        /// <summary>
        /// Returns the gap unchanged when it is already in an engineering unit. Otherwise it runs
        /// the sensor chain's transfer function backwards (CalculateInputValue) in gap calculation
        /// mode. Returns null when there is no sensor chain or no gap.
        /// </summary>
        public PhysicalValue GetGapInEngineeringUnit()
        {
            var sensorChain = StaticDataEntityWithInputProvider?.InputProvider?.InputChannel?.SensorChain;

            if (sensorChain == null || Gap == null)
            {
                return null;
            }

            if (IsGapInElectricalUnit)
            {
                var transferFunctionResultInfos = new List<TransferFunctionResultInfo>();
                var engineeringUnitGap = TransferFunctionExecutionEngine.Instance.CalculateInputValue(Gap, sensorChain, TransferFunctionCalculationMode.GapCalculation, ref transferFunctionResultInfos);
                // Any entry in the result infos counts as a failed conversion, so the computed
                // value is dropped and null is returned.
                return !transferFunctionResultInfos.Any() ? engineeringUnitGap : null;
            }
            else
            {
                return Gap;
            }
        }

        /// <summary>
        /// Mirror of GetGapInEngineeringUnit: an electrical gap is returned as is, and an
        /// engineering gap goes forward through the chain with CalculateOutputValue. Any result
        /// info makes the result null.
        /// </summary>
        public PhysicalValue GetGapInElectricalUnit()
        {
            var sensorChain = StaticDataEntityWithInputProvider?.InputProvider?.InputChannel?.SensorChain;

            if (sensorChain == null || Gap == null)
            {
                return null;
            }

            if (IsGapInElectricalUnit)
            {
                return Gap;
            }

            var transferFunctionResultInfos = new List<TransferFunctionResultInfo>();
            var electricalUnitGap = TransferFunctionExecutionEngine.Instance.CalculateOutputValue(Gap, sensorChain,
                TransferFunctionCalculationMode.GapCalculation, ref transferFunctionResultInfos);
            return !transferFunctionResultInfos.Any() ? electricalUnitGap : null;
        }

        /// <summary>
        /// Only the amplitude dimension is supported; any other dimension throws
        /// NotSupportedException, and a null Gap yields null.
        /// </summary>
        public override PhysicalValue GetDefaultMinFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
        {
            switch (scalarComponentDimension)
            {
                case ScalarComponentDimension.Amplitude:
                    if (Gap != null)
                    {
                        // The owner receives the rectifier and a flag that is true when the gap is
                        // in an engineering unit, so the default depends on how the gap is
                        // expressed.
                        PhysicalValue minFullDisplayValue = StaticDataEntity?.EntityOwner?.GetMinFullDisplayValue(StaticDataEntity, Rectifier, false, !IsGapInElectricalUnit);

                        if (PhysicalQuantity != null && minFullDisplayValue != null && minFullDisplayValue.CanConvertValueTo(PhysicalQuantity.DefaultUnit))
                        {
                            // Conversion happens only when the units are compatible; otherwise the
                            // owner's value keeps its own unit before integration.
                            minFullDisplayValue = minFullDisplayValue.ConvertTo(PhysicalQuantity.DefaultUnit);
                        }

                        // The value is integrated IntegrationCount times, using the owner's
                        // high-pass cut-off frequency.
                        return minFullDisplayValue != null
                            ? LantariaMath.GetIntegratedValue(
                                integrationCount: IntegrationCount,
                                highPassCutOffFrequency: StaticDataEntity?.EntityOwner?.HighPassCutOffFrequency,
                                acceleration: minFullDisplayValue)
                            : null;
                    }

                    return null;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Same flow as the minimum, except that the owner's maximum lookup takes no rectifier.
        /// </summary>
        public override PhysicalValue GetDefaultMaxFullDisplayValue(ScalarComponentDimension scalarComponentDimension)
        {
            switch (scalarComponentDimension)
            {
                case ScalarComponentDimension.Amplitude:
                    if (Gap != null)
                    {
                        PhysicalValue maxFullDisplayValue = StaticDataEntity?.EntityOwner?.GetMaxFullDisplayValue(StaticDataEntity, false, !IsGapInElectricalUnit);

                        if (PhysicalQuantity != null && maxFullDisplayValue != null && maxFullDisplayValue.CanConvertValueTo(PhysicalQuantity.DefaultUnit))
                        {
                            maxFullDisplayValue = maxFullDisplayValue.ConvertTo(PhysicalQuantity.DefaultUnit);
                        }

                        return maxFullDisplayValue != null
                            ? LantariaMath.GetIntegratedValue(
                                integrationCount: IntegrationCount,
                                highPassCutOffFrequency: StaticDataEntity?.EntityOwner?.HighPassCutOffFrequency,
                                acceleration: maxFullDisplayValue)
                            : null;
                    }

                    return null;
                default:
                    throw new NotSupportedException();
            }
        }

        public override void HandleParentChainChanged()
        {
            // The base handling runs first so that the parent links are current before the
            // quantity and the gap are derived from them.
            base.HandleParentChainChanged();
            UpdatePhysicalQuantityAndGap();
            // PositionRangeInGapUnit depends on the sensor chain found through the parents, so
            // listeners are told that it may have changed.
            RaisePropertyChanged(nameof(PositionRangeInGapUnit));
        }

        public void HandleSignalTransmissionModeChanged(SignalTransmissionMode signalTransmissionMode)
        {
            // A disabled mode or a missing gap leaves everything untouched, and only a gap in an
            // electrical unit is adapted.
            if (signalTransmissionMode == SignalTransmissionMode.Disabled || Gap == null)
            {
                return;
            }

            if (IsGapInElectricalUnit)
            {
                var newPhysicalQuantity = signalTransmissionMode.ToElectricalGapPhysicalQuantity();

                if (!newPhysicalQuantity.UnitsGroup.Equals(Gap.Unit.UnitsGroup))
                {
                    // Only the unit is replaced, not the value: a gap of 2 keeps the number 2 in
                    // the default unit of the mode's electrical gap quantity.
                    Gap = new PhysicalValue(Gap.Value, newPhysicalQuantity.DefaultUnit);
                }
            }
        }

        protected override void HandleAfterNewValueSet<TV>(string propertyName, TV previousValue, TV newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(PhysicalQuantity))
            {
                UpdatePhysicalQuantityAndGap();
            }
        }

        private void UpdatePhysicalQuantityAndGap()
        {
            var inputChannel = StaticDataEntityWithInputProvider?.InputProvider?.InputChannel;
            var sensorChain = inputChannel?.SensorChain;
            // The new quantity comes from the closest parent in the hardware view that provides a
            // DC-domain physical quantity.
            var newPhysicalQuantity = Parent?.FindClosestParentOfType<IDataEntityDcDomainPhysicalQuantityProvider>(ConfigurationView.Hardware)?.DcDomainPhysicalQuantity;

            // Nothing changes unless both that quantity and a sensor chain are available.
            if (newPhysicalQuantity != null && sensorChain != null)
            {
                UpdatePhysicalQuantity(newPhysicalQuantity, sensorChain.IsOutputUnitVoltage);

                if (Gap != null)
                {
                    // The gap keeps its number but takes the default unit of the updated
                    // PhysicalQuantity; it is assigned only when the old unit is judged
                    // incompatible.
                    var newGapValue = new PhysicalValue(Gap.Value, PhysicalQuantity.DefaultUnit);

                    if (!IsGapUnitGroupCompatible(Gap, newGapValue, StaticDataEntityWithInputProvider, sensorChain))
                    {
                        Gap = newGapValue;
                    }
                }
            }
        }

        /// <summary>
        /// When the current quantity is the provider's voltage or current representation, it is
        /// switched between those two according to the sensor chain's output unit. Otherwise the
        /// quantity from the parent is taken as it is.
        /// </summary>
        private void UpdatePhysicalQuantity(PhysicalQuantity newPhysicalQuantity, bool isOutputUnitVoltage)
        {
            var physicalQuantityRepresentingVoltage = DcDomainParametersPhysicalQuantitiesProvider.Instance.
                GetPhysicalQuantityRepresentingVoltage(StaticDataEntityWithInputProvider);
            var physicalQuantityRepresentingCurrent = DcDomainParametersPhysicalQuantitiesProvider.Instance.
                GetPhysicalQuantityRepresentingCurrent(StaticDataEntityWithInputProvider);

            if (Equals(physicalQuantityRepresentingVoltage, PhysicalQuantity) || Equals(physicalQuantityRepresentingCurrent, PhysicalQuantity))
            {
                PhysicalQuantity = isOutputUnitVoltage ? physicalQuantityRepresentingVoltage : physicalQuantityRepresentingCurrent;
            }
            else
            {
                PhysicalQuantity = newPhysicalQuantity;
            }
        }

        /// <summary>
        /// Units in the same group are compatible. Otherwise the old gap still counts as compatible
        /// if its group matches the electrical quantity (voltage or current) that the sensor
        /// chain's output selects. Example: a gap in the voltage group on a chain whose output is
        /// voltage is kept.
        /// </summary>
        private static bool IsGapUnitGroupCompatible(PhysicalValue gap, PhysicalValue newGapValue, IDomainStaticDataEntityWithInputProvider staticDataEntityWithInputProvider, ISensorChain sensorChain)
        {
            if (Equals(gap.Unit.UnitsGroup, newGapValue.Unit.UnitsGroup) == false)
            {
                var newPhysicalQuantity = sensorChain.IsOutputUnitVoltage
                    ? DcDomainParametersPhysicalQuantitiesProvider.Instance.GetPhysicalQuantityRepresentingVoltage(staticDataEntityWithInputProvider)
                    : DcDomainParametersPhysicalQuantitiesProvider.Instance.GetPhysicalQuantityRepresentingCurrent(staticDataEntityWithInputProvider);

                return Equals(newPhysicalQuantity.UnitsGroup, gap.Unit.UnitsGroup);
            }

            return true;
        }
    }
}
