/*
 * Configures a DC auxiliary input channel that turns an electrical signal into a physical
 * measurement. The signal transmission mode chooses the input range. A changed mode resets the
 * electrical sensitivity. The measurement range is derived from the input range and the
 * sensitivity. Cloning, validation and a static persistence definition cover the three properties
 * the class adds on top of its base channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public class DmsXtranDcInputChannel : DmsXtranAuxiliaryInputChannel, IDmsSensitivityInputChannel
    {
        /// <summary>
        /// Assigned once in the static constructor and returned through ElementDefinition.
        /// </summary>
        public static readonly PersistedElementDefinition<DmsXtranDcInputChannel> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => DmsConfigurationNodeTypeProvider.DmsXtranDcInputChannel;

        /// <summary>
        /// The sensor check's default upper limit follows the input range, so it moves with the
        /// transmission mode.
        /// </summary>
        protected override PhysicalValue DefaultSensorOkCheckUpperLimit => InputRange;

        /// <summary>
        /// The default lower limit is zero, in the default unit of the current mode's physical
        /// quantity.
        /// </summary>
        protected override PhysicalValue DefaultSensorOkCheckLowerLimit => new PhysicalValue(0f, SignalTransmissionMode.GetPhysicalQuantity().DefaultUnit);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public PhysicalValue InputRange
        {
            get
            {
                // Any mode other than Voltage gets the current-mode range, not only an explicit
                // current mode.
                if (SignalTransmissionMode != SignalTransmissionMode.Voltage)
                {
                    return DmsXtranInputChannel.AuxiliaryInputChannelCurrentMode;
                }
                return DmsXtranInputChannel.AuxiliaryInputChannelVoltageMode;
            }
        }

        /// <summary>
        /// ValidateNode also checks this property for null at the same level.
        /// </summary>
        [NotNullValidation(ValidationResultLevel.ActivationError)]
        public PhysicalQuantity PhysicalQuantity
        {
            get;
            set;
        }

        public PhysicalValue SensitivityElectricalValue
        {
            get;
            set;
        }

        public Unit SensitivityPhysicalUnit
        {
            get;
            set;
        }

        public PhysicalValue MinMeasurementRangeValue
        {
            get
            {
                // Mirrors the maximum around zero, so a maximum of 50 gives a minimum of -50 in
                // the same unit; if there is no maximum, there is no minimum either.
                PhysicalValue maxMeasurementRangeValue = MaxMeasurementRangeValue;
                if (!(maxMeasurementRangeValue != null))
                {
                    return null;
                }
                return new PhysicalValue(maxMeasurementRangeValue.Value * -1f, maxMeasurementRangeValue.Unit);
            }
        }

        public PhysicalValue MaxMeasurementRangeValue
        {
            get
            {
                // A range is computed only when every input is present and the electrical
                // sensitivity is in the same units group as the input range, for example volts
                // against volts.
                if (SensitivityElectricalValue != null && SensitivityPhysicalUnit != null && InputRange != null && SensitivityElectricalValue.Unit.UnitsGroup.Equals(InputRange.Unit.UnitsGroup))
                {
                    // Works in reference units: input range times one physical unit, divided by
                    // the electrical sensitivity, then converted back to the chosen unit and
                    // rounded. For example, a 10 V range with a sensitivity of 0.1 V per unit
                    // gives 100 units. A zero sensitivity is not guarded here; ValidateNode
                    // reports it.
                    return new PhysicalValue(InputRange.ConvertToReference().Value * SensitivityPhysicalUnit.ConvertToReference(1f) / SensitivityElectricalValue.ConvertToReference().Value, SensitivityPhysicalUnit.ReferenceUnit).ConvertTo(SensitivityPhysicalUnit).RoundSignificantDigits();
                }
                return null;
            }
        }

        /// <summary>
        /// New channels start as acceleration in its default unit. The electrical sensitivity stays
        /// null, so the measurement range is null until it is set.
        /// </summary>
        public DmsXtranDcInputChannel()
        {
            PhysicalQuantity = SystemUnitsProvider.PhysicalQuantities.Acceleration;
            SensitivityPhysicalUnit = PhysicalQuantity.DefaultUnit;
        }

        /// <summary>
        /// Used by the persistence factory, which fills the properties afterwards from the stored
        /// definitions.
        /// </summary>
        internal DmsXtranDcInputChannel(Guid id)
            : base(id)
        {
        }

        protected override void HandleSignalTransmissionModeChanged()
        {
            // Replaces the sensitivity with the default for the new mode's quantity, keeping its
            // unit in the group that ValidateNode expects.
            SensitivityElectricalValue = DmsXtranInputChannel.GetDefaultSensitivityValue(SignalTransmissionMode.GetPhysicalQuantity());
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Base state is copied first; the fields of this class are copied only when the source
            // has the same type.
            base.CopyFrom(sourceNode, cloneManager);
            if (sourceNode is DmsXtranDcInputChannel dmsXtranDcInputChannel)
            {
                PhysicalQuantity = dmsXtranDcInputChannel.PhysicalQuantity;
                // Takes a clone of the source sensitivity instead of its reference, so editing one
                // node's value does not touch the other; the quantity and unit are assigned
                // directly.
                SensitivityElectricalValue = ((dmsXtranDcInputChannel.SensitivityElectricalValue != null) ? dmsXtranDcInputChannel.SensitivityElectricalValue.Clone() : null);
                SensitivityPhysicalUnit = dmsXtranDcInputChannel.SensitivityPhysicalUnit;
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            // Base results come first; each of the checks below adds its own entry under the label
            // shown.
            base.ValidateNode(results);
            ConfigurationValidable.ValidateProperty(this, (DmsXtranDcInputChannel c) => c.PhysicalQuantity, ValidationResultLevel.ActivationError, "PHYSICAL QUANTITY", Singleton<NotNullValidator<DmsXtranDcInputChannel, PhysicalQuantity>>.Instance, results);
            ConfigurationValidable.ValidateProperty(this, (DmsXtranDcInputChannel c) => c.SensitivityElectricalValue, ValidationResultLevel.ActivationError, "SENSITIVITY ELECTRICAL VALUE", Singleton<NotNullValidator<DmsXtranDcInputChannel, PhysicalValue>>.Instance, results);
            ConfigurationValidable.ValidateProperty(this, (DmsXtranDcInputChannel c) => c.SensitivityPhysicalUnit, ValidationResultLevel.ActivationError, "SENSITIVITY PHYSICAL UNIT", Singleton<NotNullValidator<DmsXtranDcInputChannel, Unit>>.Instance, results);
            ConfigurationValidable.ValidateProperty(this, (DmsXtranDcInputChannel c) => c.InputRange, ValidationResultLevel.ActivationError, "INPUT RANGE", Singleton<NotNullValidator<DmsXtranDcInputChannel, PhysicalValue>>.Instance, results);
            // The electrical sensitivity and the input range must belong to the mode's quantity,
            // while the physical unit must match the selected PhysicalQuantity.
            ConfigurationValidable.ValidateProperty(this, (DmsXtranDcInputChannel c) => c.SensitivityElectricalValue, ValidationResultLevel.ActivationError, "SENSITIVITY ELECTRICAL VALUE", new PhysicalValueUnitsGroupValidator<DmsXtranDcInputChannel>(SignalTransmissionMode.GetPhysicalQuantity()), results);
            ConfigurationValidable.ValidateProperty(this, (DmsXtranDcInputChannel c) => c.SensitivityPhysicalUnit, ValidationResultLevel.ActivationError, "SENSITIVITY PHYSICAL UNIT", new UnitUnitsGroupValidator<DmsXtranDcInputChannel>(PhysicalQuantity), results);
            ConfigurationValidable.ValidateProperty(this, (DmsXtranDcInputChannel c) => c.InputRange, ValidationResultLevel.ActivationError, "INPUT RANGE", new PhysicalValueUnitsGroupValidator<DmsXtranDcInputChannel>(SignalTransmissionMode.GetPhysicalQuantity()), results);
            // A null sensitivity maps to 1 so that only the earlier not-null check reports it; a
            // real value of exactly 0 fails here.
            ConfigurationValidable.ValidateProperty(this, (DmsXtranDcInputChannel c) => (c.SensitivityElectricalValue != null) ? c.SensitivityElectricalValue.Value : 1f, ValidationResultLevel.ActivationError, "SENSITIVITY ELECTRICAL VALUE", new ComparisonValidator<DmsXtranDcInputChannel, float>(ComparisonOperator.NotEqual, 0f), results);
        }

        protected override IBooleanEntity[] BuildBooleanEntities()
        {
            // Adds the sensor check entity to the base entities; Union drops any duplicate by
            // equality.
            return base.BuildBooleanEntities().Union((IEnumerable<IBooleanEntity>)(object)new IBooleanEntity[1]
            {
            new DmsXtranSensorOkCheckBooleanEntity(this, new Guid("{929e62aa-0001-0002-0003-000000006a7a}"))
            }).ToArray();
        }

        static DmsXtranDcInputChannel()
        {
            // Persists the three properties of this class under fixed identifiers, creates
            // instances through the internal constructor, and chains to the base definition so
            // that inherited properties are stored too.
            PersistanceDefinition = new PersistedElementDefinition<DmsXtranDcInputChannel>("248ef15f-0001-0002-0003-000000007045", (IPropertyDefinition<DmsXtranDcInputChannel>[])(object)new IPropertyDefinition<DmsXtranDcInputChannel>[3]
            {
            new ObjectDefinition<DmsXtranDcInputChannel, PhysicalQuantity>("248ef15f-0001-0002-0003-000000007024", (DmsXtranDcInputChannel inputChannel) => inputChannel.PhysicalQuantity, delegate(DmsXtranDcInputChannel inputChannel, PhysicalQuantity physicalQuantity)
            {
                inputChannel.PhysicalQuantity = physicalQuantity;
            }),
            new ObjectDefinition<DmsXtranDcInputChannel, PhysicalValue>("248ef15f-0001-0002-0003-000000013faf", (DmsXtranDcInputChannel inputChannel) => inputChannel.SensitivityElectricalValue, delegate(DmsXtranDcInputChannel inputChannel, PhysicalValue sensitivityElectricalValue)
            {
                inputChannel.SensitivityElectricalValue = sensitivityElectricalValue;
            }),
            new ObjectDefinition<DmsXtranDcInputChannel, Unit>("248ef15f-0001-0002-0003-00000001472f", (DmsXtranDcInputChannel inputChannel) => inputChannel.SensitivityPhysicalUnit, delegate(DmsXtranDcInputChannel inputChannel, Unit sensitivityPhysicalUnit)
            {
                inputChannel.SensitivityPhysicalUnit = sensitivityPhysicalUnit;
            }) }, (Guid id) => new DmsXtranDcInputChannel(id), (IPersistedElementDefinition)(object)DmsXtranAuxiliaryInputChannel.PersistanceDefinition);
        }
    }
}
