/*
 * Describes one dynamic input channel of a DMS Xtran module as a configuration node that can be
 * persisted, copied and validated. The static persistence definition maps eight properties to
 * named elements, is chained to the base channel's definition, and builds loaded nodes through the
 * Guid constructor. The public constructor fills in defaults and state entities, while loaded
 * nodes get only the filter default before stored values are applied. The measurement range is
 * derived from input range and sensitivity, and validation ties the filter, input range and
 * sensitivity units to the coupling and signal transmission mode.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.States;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranDynamicInputChannel : DmsXtranInputChannel, IDmsSensitivityInputChannel
    {
        #region Static Fields

        /// <summary>
        /// Hides the base class's definition with `new`, and passes that base definition along so
        /// both levels are described. The factory lambda uses the internal Guid constructor, so
        /// nodes created through it skip the defaults and state entities of the public constructor.
        /// </summary>
        public static new readonly PersistedElementDefinition<DmsXtranDynamicInputChannel> PersistanceDefinition =
            new PersistedElementDefinition<DmsXtranDynamicInputChannel>(
                "DmsXtranDynamicInputChannel",
                new IPropertyDefinition<DmsXtranDynamicInputChannel>[]
                {
                    new ObjectDefinition<DmsXtranDynamicInputChannel, DmsXtranDynamicInputId>("InputId", c => c.InputId, (c, v) => c.InputId = v, false),
                    new ObjectDefinition<DmsXtranDynamicInputChannel, PhysicalValue>("HighPassAnalogFilter", c => c.HighPassAnalogFilter, (c, v) => c.HighPassAnalogFilter = v, true),
                    new ObjectDefinition<DmsXtranDynamicInputChannel, DynamicInputChannelCoupling>("Coupling", c => c.Coupling, (c, v) => c.Coupling = v, true),
                    new ObjectDefinition<DmsXtranDynamicInputChannel, PhysicalQuantity>("PhysicalQuantity", c => c.PhysicalQuantity, (c, v) => c.PhysicalQuantity = v, true),
                    new ObjectDefinition<DmsXtranDynamicInputChannel, PhysicalValue>("SensitivityElectricalValue", c => c.SensitivityElectricalValue, (c, v) => c.SensitivityElectricalValue = v, true),
                    new ObjectDefinition<DmsXtranDynamicInputChannel, Unit>("SensitivityPhysicalUnit", c => c.SensitivityPhysicalUnit, (c, v) => c.SensitivityPhysicalUnit = v, true),
                    new ObjectDefinition<DmsXtranDynamicInputChannel, PhysicalValue>("InputRange", c => c.InputRange, (c, v) => c.InputRange = v, true),
                    new ObjectDefinition<DmsXtranDynamicInputChannel, DmsXtranDynamicInputSensorPowerSupply>("SensorPowerSupply", c => c.SensorPowerSupply, (c, v) => c.SensorPowerSupply = v, true)
                },
                id => new DmsXtranDynamicInputChannel(id),
                DmsXtranInputChannel.PersistanceDefinition,
                null);

        /// <summary>
        /// Equals the last entry of EnabledHpAnalogFilterValue in value and unit, so a channel left
        /// at its default AC coupling passes the AC filter check.
        /// </summary>
        private static readonly PhysicalValue _defaultHpAnalogFilter = new PhysicalValue(3f, SystemUnitsProvider.Units.Hertz, true);

        /// <summary>
        /// The only filter value accepted when Coupling is DC.
        /// </summary>
        public static readonly PhysicalValue DisableHpAnalogFilterValue = new PhysicalValue(0f, SystemUnitsProvider.Units.Hertz, true);

        /// <summary>
        /// The filter values accepted when Coupling is AC; any other value there is reported as an
        /// activation error.
        /// </summary>
        public static readonly PhysicalValue[] EnabledHpAnalogFilterValue = new PhysicalValue[]
        {
            new PhysicalValue(0.1f, SystemUnitsProvider.Units.Hertz, true),
            new PhysicalValue(1f, SystemUnitsProvider.Units.Hertz, true),
            new PhysicalValue(3f, SystemUnitsProvider.Units.Hertz, true)
        };

        #endregion

        #region Constructors

        /// <summary>
        /// Sets Channel1, acceleration, AC coupling and a 3 Hz filter; SensitivityElectricalValue,
        /// InputRange and SensorPowerSupply are not assigned here.
        /// </summary>
        public DmsXtranDynamicInputChannel()
        {
            InputId = DmsXtranDynamicInputId.Channel1;
            PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Acceleration;
            // Must follow the PhysicalQuantity assignment, because it reads that quantity's
            // default unit.
            SensitivityPhysicalUnit = PhysicalQuantity.DefaultUnit;
            Coupling = DynamicInputChannelCoupling.AC;
            HighPassAnalogFilter = _defaultHpAnalogFilter;

            // State entities are created only on this path, not in the Guid constructor.
            CreateStateEntities();
        }

        /// <summary>
        /// Used by the persistence factory; only the filter default is set because the other
        /// properties come from stored data.
        /// </summary>
        internal DmsXtranDynamicInputChannel(Guid id)
            : base(id)
        {
            HighPassAnalogFilter = _defaultHpAnalogFilter;
        }

        #endregion

        #region Public Properties

        public DmsXtranDynamicInputId InputId { get; set; }

        public PhysicalValue HighPassAnalogFilter { get; set; }

        public DynamicInputChannelCoupling Coupling { get; set; }

        public PhysicalQuantity PhysicalQuantity { get; set; }

        public PhysicalValue SensitivityElectricalValue { get; set; }

        public Unit SensitivityPhysicalUnit { get; set; }

        public PhysicalValue InputRange { get; set; }

        public DmsXtranDynamicInputSensorPowerSupply SensorPowerSupply { get; set; }

        #endregion

        #region Measurement Range Properties

        /// <summary>
        /// Mirrors the maximum around zero in the same unit, e.g. a maximum of 50 g gives -50 g,
        /// and is null whenever the maximum is null.
        /// </summary>
        public PhysicalValue MinMeasurementRangeValue
        {
            get
            {
                PhysicalValue Max = MaxMeasurementRangeValue;

                if (Max != null)
                    return new PhysicalValue(Max.Value * -1.0f, Max.Unit, true);

                return null;
            }
        }

        /// <summary>
        /// Full-scale physical value the input range can represent: range divided by sensitivity,
        /// worked in reference units and converted back to the sensitivity's physical unit. For
        /// example, a 5 V range with a 100 mV sensitivity gives 50 units of
        /// SensitivityPhysicalUnit. The result is then rounded to significant digits.
        /// </summary>
        public PhysicalValue MaxMeasurementRangeValue
        {
            get
            {
                // Any of the three inputs being null yields null instead of a value.
                if (SensitivityElectricalValue != null && SensitivityPhysicalUnit != null && InputRange != null)
                {
                    // Sensitivity and range must share a units group; a milliampere range with a
                    // volt sensitivity yields null.
                    if (SensitivityElectricalValue.Unit.UnitsGroup.Equals(InputRange.Unit.UnitsGroup))
                        return new PhysicalValue((InputRange.ConvertToReference().Value * SensitivityPhysicalUnit.ConvertToReference()) / SensitivityElectricalValue.ConvertToReference().Value,
                            SensitivityPhysicalUnit.ReferenceUnit)
                       .ConvertTo(SensitivityPhysicalUnit)
                       .RoundSignificantDigits();
                }

                return null;
            }
        }

        #endregion

        #region Properties

        protected override ConfigurationNodeType NodeType
            => DmsConfigurationNodeTypeProvider.DmsXtranDynamicInputChannel;

        /// <summary>
        /// The sensor-OK check defaults to the whole input range as its upper limit.
        /// </summary>
        protected override PhysicalValue DefaultSensorOkCheckUpperLimit
            => InputRange;

        /// <summary>
        /// Zero, expressed in the default unit of the quantity that the current signal transmission
        /// mode carries.
        /// </summary>
        protected override PhysicalValue DefaultSensorOkCheckLowerLimit
            => new PhysicalValue(0f, SignalTransmissionMode.GetPhysicalQuantity().DefaultUnit, true);

        public override IElementDefinition ElementDefinition
            => PersistanceDefinition;

        #endregion

        #region Methods

        /// <summary>
        /// Switching mode resets sensitivity and range to defaults for the new mode's quantity.
        /// Without this, values in the old units group would remain and fail the units-group checks
        /// in ValidateNode.
        /// </summary>
        protected override void HandleSignalTransmissionModeChanged()
        {
            SensitivityElectricalValue = DmsXtranInputChannel.GetDefaultSensitivityValue(SignalTransmissionMode.GetPhysicalQuantity());
            InputRange = GetDefaultInputRange();
        }

        /// <summary>
        /// Base state is copied first. The derived properties are copied only when the source is
        /// the same type, so copying from another node type leaves them untouched.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            DmsXtranDynamicInputChannel channel = sourceNode as DmsXtranDynamicInputChannel;

            if (channel != null)
            {
                InputId = channel.InputId;
                PhysicalQuantity = channel.PhysicalQuantity;
                // Physical values are cloned so later edits to the copy do not change the source;
                // units, quantity and HighPassAnalogFilter are assigned by reference.
                SensitivityElectricalValue = channel.SensitivityElectricalValue != null ? channel.SensitivityElectricalValue.Clone() : null;
                SensitivityPhysicalUnit = channel.SensitivityPhysicalUnit;
                InputRange = channel.InputRange != null ? channel.InputRange.Clone() : null;
                SensorPowerSupply = channel.SensorPowerSupply;
                HighPassAnalogFilter = channel.HighPassAnalogFilter;
                Coupling = channel.Coupling;
            }
        }

        /// <summary>
        /// Every check below reports at ActivationError level into the same results collection. The
        /// null checks come first, followed by units-group, zero, allowed-range and filter checks.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            //physicalQuantity check
            this.ValidateProperty(c => c.PhysicalQuantity, ValidationResultLevel.ActivationError, "PhysicalQuantity", Singleton<NotNullValidator<DmsXtranDynamicInputChannel, PhysicalQuantity>>.Instance, results);

            //sensitivityElectricalValue check
            this.ValidateProperty(c => c.SensitivityElectricalValue, ValidationResultLevel.ActivationError, "SensitivityElectricalValue", Singleton<NotNullValidator<DmsXtranDynamicInputChannel, PhysicalValue>>.Instance, results);

            //sensitivityPhysicalUnit check
            this.ValidateProperty(c => c.SensitivityPhysicalUnit, ValidationResultLevel.ActivationError, "SensitivityPhysicalUnit", Singleton<NotNullValidator<DmsXtranDynamicInputChannel, Unit>>.Instance, results);

            //inputRange check
            this.ValidateProperty(c => c.InputRange, ValidationResultLevel.ActivationError, "InputRange", Singleton<NotNullValidator<DmsXtranDynamicInputChannel, PhysicalValue>>.Instance, results);

            //identifiers uniqueness check
            this.ValidateProperty(c => c.InputId, ValidationResultLevel.ActivationError, DmsValidationResultMessageProvider.DmsXtranDynamicInputIdNotUnique, "InputId",
                new UniqueValidator<DmsXtranDynamicInputChannel, DmsXtranDynamicInputId>(c => c.Module.InputChannels.OfType<DmsXtranDynamicInputChannel>(), c => c.IsActive), results);

            //sensitivityElectricalValue value groups check
            this.ValidateProperty(c => c.SensitivityElectricalValue, ValidationResultLevel.ActivationError, "SensitivityElectricalValue",
                new PhysicalValueUnitsGroupValidator<DmsXtranDynamicInputChannel>(SignalTransmissionMode.GetPhysicalQuantity()), results);

            //sensitivityPhysicalUnit value groups check
            this.ValidateProperty(c => c.SensitivityPhysicalUnit, ValidationResultLevel.ActivationError, "SensitivityPhysicalUnit",
                new UnitUnitsGroupValidator<DmsXtranDynamicInputChannel>(PhysicalQuantity), results);

            //inputRange value groups check
            this.ValidateProperty(c => c.InputRange, ValidationResultLevel.ActivationError, "InputRange", new PhysicalValueUnitsGroupValidator<DmsXtranDynamicInputChannel>(SignalTransmissionMode.GetPhysicalQuantity()), results);

            //sensitivityElectricalValue zero value check
            this.ValidateProperty(c => c.SensitivityElectricalValue != null ? c.SensitivityElectricalValue.Value : 1.0f, ValidationResultLevel.ActivationError, "SensitivityElectricalValue",
                new ComparisonValidator<DmsXtranDynamicInputChannel, Single>(ComparisonOperator.NotEqual, 0.0f), results);

            // Voltage mode compares against the voltage ranges as they are. Every other mode uses
            // the current ranges converted to milliampere before comparison.
            IEnumerable<PhysicalValue> enumerationValues = SignalTransmissionMode == SignalTransmissionMode.Voltage ?
                DmsXtranInputChannel.AcdcRangeVoltageMode :
                DmsXtranInputChannel.AcdcRangeCurrentMode.Select(v => v.ConvertTo(SystemUnitsProvider.Units.Milliampere));

            //input range acdcRange value check
            this.ValidateProperty(s => s.InputRange, ValidationResultLevel.ActivationError, "InputRange", new EnumerationValidator<DmsXtranDynamicInputChannel, PhysicalValue>(enumerationValues), results);

            // AC accepts only 0.1, 1 or 3 Hz, and DC accepts only 0 Hz. Any other coupling value
            // throws NotSupportedException instead of adding a validation result.
            switch (Coupling)
            {
                case DynamicInputChannelCoupling.AC:

                    this.ValidateProperty(s => s.HighPassAnalogFilter, ValidationResultLevel.ActivationError,
                        "HighPassAnalogFilter", new EnumerationValidator<DmsXtranDynamicInputChannel, PhysicalValue>(EnabledHpAnalogFilterValue), results);
                    break;

                case DynamicInputChannelCoupling.DC:

                    this.ValidateProperty(r => r.HighPassAnalogFilter,
                        ValidationResultLevel.ActivationError, "HighPassAnalogFilter",
                        new EquatableValidator<DmsXtranDynamicInputChannel, PhysicalValue>(DisableHpAnalogFilterValue), results);
                    break;

                default:
                    throw new NotSupportedException("Coupling not supported");
            }
        }

        /// <summary>
        /// Adds one sensor-OK boolean entity with a fixed Guid to the base entities; Union drops
        /// entries equal to ones already present.
        /// </summary>
        protected override Lantaria.Common.Configuration.IBooleanEntity[] BuildBooleanEntities()
        {
            return base.BuildBooleanEntities().Union(new IBooleanEntity[]
            {
                new DmsXtranSensorOkCheckBooleanEntity(this, new Guid("800D9990-2A7E-4A7C-9277-078FA29D108B"))
            }).ToArray();
        }

        /// <summary>
        /// Adds power supply, sensor OK and bypass status entities, in that order, to
        /// StateEntities; it is called only from the public constructor.
        /// </summary>
        private void CreateStateEntities()
        {
            StateEntities.Add(new LantariaGenericStateEntity(DmsStatesDefinitionProvider.SensorPowerSupplyStatus.Definition));
            StateEntities.Add(new LantariaGenericStateEntity(DmsStatesDefinitionProvider.SensorOkStatus.Definition));
            StateEntities.Add(new LantariaGenericStateEntity(DmsStatesDefinitionProvider.SensorBypassStatus.Definition));
        }

        #endregion
    }
}
