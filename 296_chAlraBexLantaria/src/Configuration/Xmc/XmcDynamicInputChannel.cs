/*
 * Models a dynamic input channel on a card: its sensitivity, range, gain, offset, coupling and
 * sensor orientation. Both constructors set the defaults through Initialize, and persistence goes
 * through a definition built once in the static constructor. Setting SignalTransmissionMode can
 * reset the electrical sensitivity unit. MaxFullMeasurementValue derives the measurable span from
 * Range and sensitivity, and MinFullMeasurementValue mirrors it. Validation combines property
 * attributes with checks in ValidateNode, and GetEntities gathers entities from the processing
 * blocks and single-point multipoints on the card that refer to this channel.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Validation;
using ch.AlraBex.Lantaria.Configuration.Validation.Xmc;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// XMC Dynamic input channel. Created to build application layer classes independent from Digital or Analog channels.
    /// </summary>
    public class XmcDynamicInputChannel : XmcInputChannel
    {
        /// <summary>
        /// Assigned only in the static constructor. Its base is
        /// XmcInputChannel.PersistanceDefinition, and its factory uses the private Guid
        /// constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcDynamicInputChannel> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType => XmcConfigurationNodeTypeProvider.XmcDynamicInputChannel;
        protected override bool HasAngle => true;
        /// <summary>
        /// Angle is backed by SensorOrientation, so base-class angle handling reads and writes the
        /// same value that is persisted as SensorOrientation.
        /// </summary>
        protected override ch.AlraBex.Lantaria.AngleValue Angle { get => SensorOrientation; set => SensorOrientation = value; }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override XmcInputChannelType InputChannelType => XmcInputChannelType.Dynamic;


        public XmcDynamicInputChannel()
        {
            Initialize();
        }

        /// <summary>
        /// Private and used only by the persistence factory, so a loaded channel keeps its stored
        /// id while still getting the same defaults as a new one.
        /// </summary>
        private XmcDynamicInputChannel(Guid id)
            : base(id)
        {
            Initialize();
        }

        private void Initialize()
        {
            Sensitivity = 1.0f;
            // The physical unit starts as the default unit of the first quantity in the length
            // units group. SensitivityPhysicalQuantity is later derived lazily from this unit's
            // group.
            SensitivityPhysicalUnit = SystemUnitsProvider.UnitsGroups.Length.PhysicalQuantities[0].DefaultUnit;
            SensorOrientation = new AngleValue(
                0f,
                SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit,
                AngleConvention.DefaultConvention);
            SensitivityElectricalUnit = SystemUnitsProvider.Units.Millivolt;
            InputGain = 1.0f;
            Offset = 0.0f;
            Coupling = DynamicInputChannelCoupling.DC;
            Range = new PhysicalValue(2.5f, SystemUnitsProvider.Units.Volt);

            // This is set after SensitivityElectricalUnit is already millivolt. If the setter runs
            // its change handler, the default unit for Voltage is also millivolt, so the units
            // groups match and Sensitivity stays 1.
            SignalTransmissionMode = SignalTransmissionMode.Voltage;
        }

        /// <summary>
        /// Both checks report activation errors; the uniqueness check is given Card, and the range
        /// check spans 0 to 15.
        /// </summary>
        [UniqueValidation(nameof(XmcInputChannel.Card), "F71B8292-AF54-4d1e-B803-1A47AEC57AFA",
            Level = ValidationResultLevel.ActivationError)]
        [RangeValidation(0f, true, 15f, true, "DA214102-5A74-45ba-A074-4FCFF17CCAEC", Level = ValidationResultLevel.ActivationError)]
        public int InputId { get; set; }

        public XmcDynamicInputChannelSignalOrigin SignalOrigin
        {
            // On an XmcvsCard the origin always reads as Connector, whatever is stored. The setter
            // still stores the value, so it shows again once the card is no longer an XmcvsCard.
            get => this.Card is XmcvsCard ? XmcDynamicInputChannelSignalOrigin.Connector : this.signalOrigin;
            set => signalOrigin = value;
        }

        public XmcDynamicInputChannelRawBusRouting RawBusRouting
        {
            // Reads None unless the card is not an XmcvsCard and the effective origin is RawBusN.
            // For example, a stored routing with origin Connector still reads None.
            get => this.Card is XmcvsCard || this.SignalOrigin != XmcDynamicInputChannelSignalOrigin.RawBusN
                ? XmcDynamicInputChannelRawBusRouting.None
                : this.rawBusRouting;
            set => rawBusRouting = value;
        }

        private XmcDynamicInputChannelSignalOrigin signalOrigin;
        private XmcDynamicInputChannelRawBusRouting rawBusRouting;
        private SignalTransmissionMode signalTransmissionMode;
        /// <summary>
        /// Backing field for the lazily derived SensitivityPhysicalQuantity; null until first read
        /// or set.
        /// </summary>
        private PhysicalQuantity sensitivityPhysicalQuantity;

        /// <summary>
        /// Gain must be strictly greater than zero, or activation is blocked.
        /// </summary>
        [SingleComparisonValidation(0f, LogicalOperation.More, "CCC3F16F-AA1F-4d99-B76D-8CD1200A4C89",
            ValidationResultLevel.ActivationError)]
        public float InputGain { get; set; }

        [OffsetAndCouplingValidation("BAC97E9B-2407-4D75-8733-235BB08CFA0E")]
        public float Offset { get; set; }

        public virtual SignalTransmissionMode SignalTransmissionMode
        {
            get => this.signalTransmissionMode;
            set
            {
                // Reassigning the same mode returns early, so Sensitivity and its electrical unit
                // are not touched.
                if (value == signalTransmissionMode)
                {
                    return;
                }

                signalTransmissionMode = value;

                HandleSignalTransmissionModeChanged();
            }
        }

        public DynamicInputChannelCoupling Coupling { get; set; }

        [NotNullValidation("CDF2ED2B-CF83-488c-9356-9002F9BA1D99")]
        public PhysicalValue Range { get; set; }

        public ch.AlraBex.Lantaria.AngleValue SensorOrientation { get; set; }

        [SingleComparisonValidation(0f, LogicalOperation.More, "C349EDAD-A956-4c01-BD34-D566A4015640",
            ValidationResultLevel.ActivationError)]
        public float Sensitivity { get; set; }

        [NotNullValidation("1F925EC4-1FB8-47cb-8815-F232607C9AD7")]
        public Unit SensitivityElectricalUnit { get; set; }

        public PhysicalQuantity SensitivityElectricalQuantity
        {
            get
            {
                // Derived from the current mode rather than stored. Any mode other than Voltage or
                // Current throws here, and because the setter's change handler reads this
                // property, assigning such a mode makes the setter throw.
                switch (this.signalTransmissionMode)
                {
                    case SignalTransmissionMode.Voltage:
                        return SystemUnitsProvider.PhysicalQuantities.Voltage;
                    case SignalTransmissionMode.Current:
                        return SystemUnitsProvider.PhysicalQuantities.Current;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        [NotNullValidation("81CE0096-4EB1-42fa-B777-7705061CFD9B")]
        public Unit SensitivityPhysicalUnit { get; set; }

        public PhysicalQuantity SensitivityPhysicalQuantity
        {
            get
            {
                // On first read, the quantity is taken from the first entry of the physical unit's
                // units group and cached. It stays null if the unit is null or the group has no
                // quantities. Once cached, later changes to SensitivityPhysicalUnit do not refresh
                // it.
                if (this.sensitivityPhysicalQuantity == null && this.SensitivityPhysicalUnit != null &&
                    this.SensitivityPhysicalUnit.UnitsGroup.PhysicalQuantities.Count > 0)
                {
                    this.sensitivityPhysicalQuantity = this.SensitivityPhysicalUnit.UnitsGroup.PhysicalQuantities[0];
                }

                return this.sensitivityPhysicalQuantity;
            }
            set
            {
                // A null Parent casts to null, so the notification is skipped for a detached
                // channel.
                sensitivityPhysicalQuantity = value;
                ((IConfigurationNodeChild)Parent)?.HandleParentChainChanged();
            }
        }

        public PhysicalValue MaxFullMeasurementValue
        {
            get
            {
                // Returns null if any input is missing, and MinFullMeasurementValue passes that
                // null on.
                if (this.Range == null || this.SensitivityPhysicalUnit == null || this.SensitivityElectricalUnit == null)
                {
                    return null;
                }

                // Sensitivity is normalised to reference units per one physical reference unit.
                // For example, 100 mV per mm with a 2.5 V range, taking volt and metre as
                // references, gives 0.1 V / 0.001 m = 100 V/m. Then 2.5 / 100 = 0.025 m, returned
                // as 25 mm with rounded significant digits.
                float sensitivityPhysUnit = this.SensitivityElectricalUnit.ConvertToReference(this.Sensitivity, false) /
                                            this.SensitivityPhysicalUnit.ConvertToReference(1,
                                                false);
                return new PhysicalValue(
                        this.Range.ConvertToReference(false).Value / sensitivityPhysUnit,
                        this.SensitivityPhysicalUnit.ReferenceUnit, true)
                    .ConvertTo(this.SensitivityPhysicalUnit, false)
                    .RoundSignificantDigits();
            }
        }

        public PhysicalValue MinFullMeasurementValue
        {
            get
            {
                // The minimum is the negated maximum, so the span is always symmetric around zero.
                PhysicalValue max = this.MaxFullMeasurementValue;
                if (max != null)
                {
                    return max * -1;
                }

                return null;
            }
        }


        /// <summary>
        /// Returns an empty dictionary when no card is set. Keys must be distinct across all
        /// collected blocks, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        public override Dictionary<Guid, TEntity> GetEntities<TEntity>()
        {
            var entities = new Dictionary<Guid, TEntity>();

            if (Card != null)
            {
                // Processing blocks
                foreach (XmcDynamicProcessingBlock ic in Card.ProcessingBlocks.OfType<XmcDynamicProcessingBlock>()
                    .Where(pb => Equals(pb.InputChannel)))
                {
                    ic.GetEntities<TEntity>()
                        .ForEach(p => entities.Add(p.Key, p.Value));
                }

                // MultiPoints
                foreach (IMultiPoint ic in Card.ProcessingBlocks.OfType<IMultiPoint>()
                        .Where(mp => mp.SinglePoints.Count() == 1 && Equals(this, mp.SinglePoints.Single())))
                {
                    ic.GetEntities<TEntity>()
                        .ForEach(p => entities.Add(p.Key, p.Value));
                }
            }

            return entities;
        }

        /// <summary>
        /// After the base copy, the values are copied from another XmcDynamicInputChannel, and any
        /// other source type is left to the base. The origin, routing and mode are read from their
        /// private fields, so the XmcvsCard overrides in the getters do not alter the copied
        /// values.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            if (sourceNode is XmcDynamicInputChannel node)
            {
                this.Coupling = node.Coupling;
                this.InputGain = node.InputGain;
                this.Offset = node.Offset;
                this.InputId = node.InputId;
                this.Range = node.Range;
                this.rawBusRouting = node.rawBusRouting;
                this.Sensitivity = node.Sensitivity;
                this.SensitivityElectricalUnit = node.SensitivityElectricalUnit;
                this.SensitivityPhysicalUnit = node.SensitivityPhysicalUnit;
                this.SensorOrientation = node.SensorOrientation;
                this.signalOrigin = node.signalOrigin;
                // Writing the field directly skips HandleSignalTransmissionModeChanged, so the
                // copied Sensitivity and electrical unit are not reset to defaults.
                this.signalTransmissionMode = node.signalTransmissionMode;
                this.sensitivityPhysicalQuantity = node.sensitivityPhysicalQuantity;
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // The transmission mode is checked by DynamicInputChannelSignalOriginValidator and
            // reported as an activation error.
            this.ValidateProperty(s => s.SignalTransmissionMode, ValidationResultLevel.ActivationError,
                XmcValidationResultMessageProvider.SignalTransmissionModeNotSupported, "4040FB90-DE35-4D97-8A67-4C5AF525C7BC",
                new DynamicInputChannelSignalOriginValidator(), results);

            // Only a warning: the channel is flagged as unused when no active dynamic processing
            // block on its card references it.
            this.ValidateProperty(c => c.Card.ProcessingBlocks.OfType<XmcDynamicProcessingBlock>().Any(p => p.IsActive && Equals(p.InputChannel, this)),
                ValidationResultLevel.Warning, LantariaValidationResultMessageProvider.InputChannelNotUsed, "380DBC76-C5EE-43e8-8CB5-1DFBB3C9A089",
                new ComparisonValidator<XmcDynamicInputChannel, bool>(Lantaria.Common.Configuration.Validation.Validators.ComparisonOperator.Equal, true), results);

            // The physical unit must belong to the group of SensitivityPhysicalQuantity. Reading
            // that property here may also cache the quantity as a side effect.
            this.ValidateProperty(c => c.SensitivityPhysicalUnit, ValidationResultLevel.ActivationError,
                DataValidation.CompatibilityIssue,
                new ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators.UnitUnitsGroupValidator<XmcDynamicInputChannel>(
                    this.SensitivityPhysicalQuantity), results);

            // Only for AC coupling with a range: the offset, taken in the electrical sensitivity
            // unit, must lie within plus or minus the range in reference units. For example, a 2.5
            // V range gives bounds of -2.5 and +2.5. It is skipped when the electrical unit is
            // null, because the offset value is then null.
            if (this.Coupling == DynamicInputChannelCoupling.AC && this.Range != null)
            {
                PhysicalValue maxRange = this.Range.ConvertToReference(false);
                PhysicalValue minRange = maxRange * -1;

                this.ValidateProperty(i => i.SensitivityElectricalUnit != null ? new PhysicalValue(i.Offset, i.SensitivityElectricalUnit) : null,
                        ValidationResultLevel.ActivationError, XmcValidationResultMessageProvider.OffsetOutOfRange, "90F56899-0750-48d6-B9F9-E656AE0C5ED3",
                        validator: new ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators.RangeValidator<XmcDynamicInputChannel, PhysicalValue>(
                            minRange, true, maxRange, true),
                        results: results);
            }
        }

        /// <summary>
        /// Resets Sensitivity to 1 and the electrical unit to the new mode's default only when the
        /// current unit belongs to a different units group. For example, switching from Voltage to
        /// Current with millivolt gives 1 microampere. A null unit is left as it is.
        /// </summary>
        private void HandleSignalTransmissionModeChanged()
        {
            Unit sensitivityElectricalUnit = GetDefaultElectricalUnit(SensitivityElectricalQuantity);

            if (SensitivityElectricalUnit != null &&
                (!Equals(SensitivityElectricalUnit.UnitsGroup, sensitivityElectricalUnit.UnitsGroup)))
            {
                Sensitivity = 1.0f;
                SensitivityElectricalUnit = sensitivityElectricalUnit;
            }
        }

        /// <summary>
        /// Maps Voltage to millivolt and Current to microampere. Through
        /// SensitivityElectricalQuantity, other modes throw there before reaching the
        /// ArgumentException here.
        /// </summary>
        private static Unit GetDefaultElectricalUnit(PhysicalQuantity physicalQuantity)
        {
            if (physicalQuantity == SystemUnitsProvider.PhysicalQuantities.Voltage)
            {
                return SystemUnitsProvider.Units.Millivolt;
            }
            else if (physicalQuantity == SystemUnitsProvider.PhysicalQuantities.Current)
            {
                return SystemUnitsProvider.Units.Microampere;
            }
            else
            {
                throw new ArgumentException("Unknown electrical physical quantity");
            }
        }

        /// <summary>
        /// Lists every persisted property with its getter and setter. SignalOrigin and
        /// RawBusRouting are read through their public getters, so an XmcvsCard channel saves the
        /// effective Connector and None values rather than the stored fields.
        /// </summary>
        static XmcDynamicInputChannel()
        {
            var definition = new PersistedElementDefinition<XmcDynamicInputChannel>(@"XmcDynamicInputChannel",
                new IPropertyDefinition<XmcDynamicInputChannel>[]
                {
                    new ObjectDefinition<XmcDynamicInputChannel, int>(null, n => n.InputId, (n, v) => n.InputId = v, true),
                    new ObjectDefinition<XmcDynamicInputChannel, XmcDynamicInputChannelSignalOrigin>(null, n => n.SignalOrigin,
                        (n, v) => n.SignalOrigin = v, true),
                    new ObjectDefinition<XmcDynamicInputChannel, XmcDynamicInputChannelRawBusRouting>(null, n => n.RawBusRouting,
                        (n, v) => n.RawBusRouting = v, true),
                    new ObjectDefinition<XmcDynamicInputChannel, float>(null, n => n.InputGain, (n, v) => n.InputGain = v, true),
                    new ObjectDefinition<XmcDynamicInputChannel, float>(null, n => n.Offset, (n, v) => n.Offset = v, true),
                    new ObjectDefinition<XmcDynamicInputChannel, SignalTransmissionMode>(null, n => n.SignalTransmissionMode, (n, v) => n.SignalTransmissionMode = v, true),
                    new ObjectDefinition<XmcDynamicInputChannel, DynamicInputChannelCoupling>(null, n => n.Coupling , (n, v) => n.Coupling = v, true),
                    new ObjectDefinition<XmcDynamicInputChannel, PhysicalValue >(null, n => n.Range , (n, v) => n.Range = v, true),
                    new ObjectDefinition<XmcDynamicInputChannel, AngleValue>(null, n => n.SensorOrientation , (n, v) => n.SensorOrientation = v, true),
                    new ObjectDefinition<XmcDynamicInputChannel, float>(null, n => n.Sensitivity , (n, v) => n.Sensitivity = v, true),
                    new ObjectDefinition<XmcDynamicInputChannel, Unit>(null, n => n.SensitivityElectricalUnit , (n, v) => n.SensitivityElectricalUnit = v, true),
                    new ObjectDefinition<XmcDynamicInputChannel, Unit>(null, n => n.SensitivityPhysicalUnit , (n, v) => n.SensitivityPhysicalUnit = v, true),
                    new ObjectDefinition<XmcDynamicInputChannel, PhysicalQuantity>(null, n => n.SensitivityPhysicalQuantity , (n, v) => n.SensitivityPhysicalQuantity = v, true),
                },
                (id) => new XmcDynamicInputChannel(id), XmcInputChannel.PersistanceDefinition);

            PersistanceDefinition = definition;
        }
    }
}
