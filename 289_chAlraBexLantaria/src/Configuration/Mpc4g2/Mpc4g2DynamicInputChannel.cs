/*
 * Models one dynamic input channel of an Mpc4g2 card on top of Mpc4g2InputChannel, adding an AC
 * input range and a high-pass analog filter held as named values and persisted through the
 * definition built in the static constructor. The AC ranges on offer depend on whether the sensor
 * chain outputs voltage or current. Whenever the sensor chain changes, the AC range is reset if it
 * is missing or in a different units group. The symmetric electrical AC range is mapped to
 * engineering units through the sensor chain, and validation adds null, units-group and filter
 * checks on top of the base rule set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.TransferFunctions;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.Mpc4g2), "Mpc4g2DynamicInputChannel_ClassName")]
    public class Mpc4g2DynamicInputChannel : Mpc4g2InputChannel, IMpc4g2DynamicInputChannel
    {
        /// <summary>
        /// Built in the static constructor; it chains to Mpc4g2InputChannel.PersistanceDefinition,
        /// so base properties are stored alongside the two added here.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2DynamicInputChannel> PersistanceDefinition;

        /// <summary>
        /// 3 Hz, assigned only by the sensor-chain constructor; it is also one of
        /// PossibleHighPassAnalogFilterValues.
        /// </summary>
        private static readonly PhysicalValue _defaultHpAnalogFilter;
        private static readonly IEnumerable<PhysicalValue> _sensorPowerSupplyDevicePossibleValues;
        /// <summary>
        /// Allowed filter settings, checked by a validation rule only while coupling is AC and a
        /// filter is set.
        /// </summary>
        public static readonly PhysicalValue[] PossibleHighPassAnalogFilterValues;

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DynamicInputChannel;

        protected override IEnumerable<PhysicalValue> SensorPowerSupplyDevicePossibleValues => _sensorPowerSupplyDevicePossibleValues;

        /// <summary>
        /// Explicit interface implementation that exposes the card-specific Device as the general
        /// IVm600Card.
        /// </summary>
        IVm600Card IVm600InputChannel.Device => Device;

        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.InputChannel), nameof(HighPassAnalogFilter))]
        public PhysicalValue HighPassAnalogFilter
        {
            // Stored by property name, which is the same name the persistence definition uses.
            get { return GetValue<PhysicalValue>(nameof(HighPassAnalogFilter)); }
            set { SetValue(value, nameof(HighPassAnalogFilter)); }
        }

        [LocalizedDisplayName(typeof(Localization.Packages.Common.InputChannel), nameof(AcInputRange))]
        public PhysicalValue AcInputRange
        {
            get { return GetValue<PhysicalValue>(nameof(AcInputRange)); }
            set { SetValue(value, nameof(AcInputRange)); }
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Current ranges are also used when there is no sensor chain, not only when its output is
        /// current.
        /// </summary>
        public IEnumerable<PhysicalValue> AcInputRanges => SensorChain != null && SensorChain.IsOutputUnitVoltage ? VoltageAcInputRanges : CurrentAcInputRanges;

        /// <summary>
        /// A new array is built on each read, so the ranges cannot be changed through a previous
        /// result.
        /// </summary>
        public IEnumerable<PhysicalValue> VoltageAcInputRanges => new PhysicalValue[]
        {
            new PhysicalValue(2.4f, SystemUnitsProvider.Units.Volt, true),
            new PhysicalValue(24f, SystemUnitsProvider.Units.Volt, true)
        };

        public IEnumerable<PhysicalValue> CurrentAcInputRanges => new PhysicalValue[]
        {
            new PhysicalValue(3.5f, SystemUnitsProvider.Units.Milliampere, true),
            new PhysicalValue(35f, SystemUnitsProvider.Units.Milliampere, true)
        };

        [DependsOnProperty(nameof(AcInputRange))]
        public PhysicalValueRange EngineeringAcMeasurementRange
        {
            get
            {
                // A non-null electrical range implies both AcInputRange and SensorChain are set,
                // so SensorChain is safe to call here; the truncation flag is ignored.
                if (ElectricalAcMeasurementRange != null)
                {
                    return SensorChain.GetPhysicalValueRange(TransferFunctionCalculationMode.ElectricalToEngineering, ElectricalAcMeasurementRange, out var valueTruncated);
                }
                return null;
            }
        }

        [DependsOnProperty(nameof(AcInputRange))]
        public PhysicalValueRange ElectricalAcMeasurementRange
        {
            get
            {
                // Without a sensor chain the range is null even if AcInputRange is set, which
                // keeps the engineering range null too.
                if (AcInputRange == null || SensorChain == null)
                {
                    return null;
                }

                // Symmetric about zero: an AcInputRange of 24 V gives -24 V to 24 V.
                return new PhysicalValueRange(AcInputRange.Value * -1, AcInputRange.Value, AcInputRange.Unit);
            }
        }

        /// <summary>
        /// The fixed DC ranges of this channel type override the base values.
        /// </summary>
        public override PhysicalValue VoltageDcInputRange => new PhysicalValue(20f, SystemUnitsProvider.Units.Volt, true);

        public override PhysicalValue CurrentDcInputRange => new PhysicalValue(25f, SystemUnitsProvider.Units.Milliampere, true);

        /// <summary>
        /// True for any coupling other than Dc, not only for Ac.
        /// </summary>
        public bool HasHighPassAnalogFilter => Coupling != SignalCoupling.Dc;

        /// <summary>
        /// Used by the persistence factory when loading; unlike the public constructor it applies
        /// no default filter, so stored values are not overwritten.
        /// </summary>
        internal Mpc4g2DynamicInputChannel(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// The default filter is applied after the base constructor has attached the sensor chain.
        /// </summary>
        public Mpc4g2DynamicInputChannel(ISensorChain sensorChain)
            : base(sensorChain)
        {
            HighPassAnalogFilter = _defaultHpAnalogFilter;
        }

        public override ValidationRuleSet GetValidationRules()
        {
            // The base rules are passed as the parent set, so they are evaluated together with the
            // ones listed here.
            var baseSet = base.GetValidationRules();
            // The units-group rules run only when their last predicate holds, so a missing value
            // is reported once by its null rule rather than also failing a comparison. For
            // example, a sensitivity in mV/g on a current-mode channel fails the first group
            // check. The filter must be 0.1, 1 or 3 Hz when coupling is AC.
            return new ValidationRuleSet(GetType(), new List<IValidationRule>
            {
                new IsNotNullValidationRule<Mpc4g2DynamicInputChannel, PhysicalQuantity>(ValidationResultLevel.ActivationError, c => c.PhysicalQuantity),
                new IsNotNullValidationRule<Mpc4g2DynamicInputChannel, PhysicalValue>(ValidationResultLevel.ActivationError, c => c.SensitivityElectricalValue),
                new IsNotNullValidationRule<Mpc4g2DynamicInputChannel, Unit>(ValidationResultLevel.ActivationError, c => c.SensitivityPhysicalUnit),
                new IsNotNullValidationRule<Mpc4g2DynamicInputChannel, PhysicalValue>(ValidationResultLevel.ActivationError, c => c.AcInputRange),
                new EqualsValidationRule<Mpc4g2DynamicInputChannel, UnitsGroup>(
                            ValidationResultLevel.ActivationError,
                            c => c.SensitivityElectricalValue.Unit.UnitsGroup,
                            c => c.SignalTransmissionMode.GetPhysicalQuantity().UnitsGroup,
                            ic => string.Format(Localization.Packages.Vm600.Base.UnexpectedElectricalPhysicalQuantityValidation, ic.PhysicalQuantity, ic.SignalTransmissionMode, "UnitSensitivity"),
                            ic => ic.SensitivityElectricalValue != null),
                new EqualsValidationRule<Mpc4g2DynamicInputChannel, UnitsGroup>(
                            ValidationResultLevel.ActivationError,
                            c => c.AcInputRange.Unit.UnitsGroup,
                            c => c.SignalTransmissionMode.GetPhysicalQuantity().UnitsGroup,
                            ic => string.Format(Localization.Packages.Vm600.Base.UnexpectedElectricalPhysicalQuantityValidation, ic.PhysicalQuantity, ic.SignalTransmissionMode, "EnqiurySignalRange"),
                            ic => ic.AcInputRange != null && ic.SensitivityPhysicalUnit != null),
                new EqualsValidationRule<Mpc4g2DynamicInputChannel, UnitsGroup>(
                            ValidationResultLevel.ActivationError,
                            c => c.PhysicalQuantity.UnitsGroup,
                            c => c.SensitivityPhysicalUnit.UnitsGroup,
                            ic => string.Format(Localization.Packages.Vm600.Base.UnexpectedPhysicalQuantityValidation, ic.PhysicalQuantity.UnitsGroup, ic.SensitivityPhysicalUnit.UnitsGroup),
                            ic => ic.PhysicalQuantity != null && ic.SensitivityPhysicalUnit != null),
                new EnumerableComparisonValidationRule<Mpc4g2DynamicInputChannel>(ValidationResultLevel.ActivationError,
                            c => new[] { c.HighPassAnalogFilter },
                            c => PossibleHighPassAnalogFilterValues,
                            EnumerableComparisonType.ContainsOne,
                            a => string.Format(Localization.Packages.Common.Base.InvalidValue, "HighPassAnalogFilter"),
                            ic => ic.Coupling == SignalCoupling.Ac && ic.HighPassAnalogFilter != null,
                            c => c.HighPassAnalogFilter),
                new EqualsValidationRule<Mpc4g2DynamicInputChannel, bool>(ValidationResultLevel.ActivationError,
                            c => c.HasHighPassAnalogFilter,
                            c => false,
                            _ => string.Format(Localization.Packages.Common.Base.InvalidValue, "HighPassAnalogFilter"),
                            ic => ic.Coupling == SignalCoupling.Dc && ic.HighPassAnalogFilter != null)
            }, baseSet);
        }

        /// <summary>
        /// The base handling runs first so the new sensor chain is in place before the AC range is
        /// chosen from it.
        /// </summary>
        protected override void HandleSensorChainChanged()
        {
            base.HandleSensorChainChanged();
            SetDefaultInputRange();
        }

        private void SetDefaultInputRange()
        {
            // Null when there is no chain or no system sensitivity; no range then matches the
            // group, so none can be chosen.
            UnitsGroup chainOutputUnitsGroup = SensorChain?.SensorSystemSensitivity?.OutputSensitivityUnit.UnitsGroup;
            // A range already set is kept as long as its units group still matches the chain
            // output, so a user's choice survives a compatible chain change.
            if (AcInputRange is null || !Equals(AcInputRange.Unit.UnitsGroup, chainOutputUnitsGroup))
            {
                // Picks the largest offered range in the chain's units group. Example: the chain
                // output switches to voltage while 3.5 mA is set, the group no longer matches, and
                // 24 V is picked over 2.4 V.
                AcInputRange = AcInputRanges.Where(r => Equals(chainOutputUnitsGroup, r.Unit.UnitsGroup)).Max();
            }
        }

        #region IVm600InputChannel

        #region IDynamicInputChannel

        /// <summary>
        /// Dynamic inputs 1 to 4 map to DC channels 1 to 4 of the device's
        /// voltages-and-temperatures block; any other input id, or a missing device or block, gives
        /// null.
        /// </summary>
        public override Mpc4g2DeviceScalarDataEntity DcInputDataEntity => InputId switch
        {
            Mpc4g2InputId.DynInput1 => Device?.VoltagesTemperaturesProcessingBlock?.DcCh1,
            Mpc4g2InputId.DynInput2 => Device?.VoltagesTemperaturesProcessingBlock?.DcCh2,
            Mpc4g2InputId.DynInput3 => Device?.VoltagesTemperaturesProcessingBlock?.DcCh3,
            Mpc4g2InputId.DynInput4 => Device?.VoltagesTemperaturesProcessingBlock?.DcCh4,
            _ => null,
        };

        #endregion IDynamicInputChannel

        #endregion IVm600InputChannel

        /// <summary>
        /// Runs before first use of the type, so the default filter and value lists are set before
        /// any instance reads them.
        /// </summary>
        static Mpc4g2DynamicInputChannel()
        {
            // Two properties are persisted, and loading creates instances through the internal id
            // constructor.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DynamicInputChannel>(
                /*tableName*/"Mpc4g2DynamicInputChannel",
                new IPropertyDefinition<Mpc4g2DynamicInputChannel>[]{
                            new ObjectDefinition<Mpc4g2DynamicInputChannel, PhysicalValue>(nameof(HighPassAnalogFilter),
                                ic => ic.HighPassAnalogFilter, (ic, highPassAnalogFilter) => ic.HighPassAnalogFilter = highPassAnalogFilter, true),
                            new ObjectDefinition<Mpc4g2DynamicInputChannel, PhysicalValue>(nameof(AcInputRange),
                                ic => ic.AcInputRange, (ic, inputRange) => ic.AcInputRange = inputRange, true)
                }, id => new Mpc4g2DynamicInputChannel(id), Mpc4g2InputChannel.PersistanceDefinition);

            _defaultHpAnalogFilter = new PhysicalValue(3f, SystemUnitsProvider.Units.Hertz, true);

            // Returned through the SensorPowerSupplyDevicePossibleValues override as the supply
            // settings this channel type offers.
            _sensorPowerSupplyDevicePossibleValues = new PhysicalValue[]
            {
                        new PhysicalValue(24f, SystemUnitsProvider.Units.Volt, true),
                        new PhysicalValue(-24f, SystemUnitsProvider.Units.Volt, true),
                        new PhysicalValue(6f, SystemUnitsProvider.Units.Milliampere, true),
            };

            PossibleHighPassAnalogFilterValues = new PhysicalValue[]
            {
                        new PhysicalValue(0.1f, SystemUnitsProvider.Units.Hertz, true),
                        new PhysicalValue(1f, SystemUnitsProvider.Units.Hertz, true),
                        new PhysicalValue(3f, SystemUnitsProvider.Units.Hertz, true),
            };
        }
    }
}
