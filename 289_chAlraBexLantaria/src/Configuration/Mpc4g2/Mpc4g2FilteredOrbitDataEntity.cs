/*
 * Finds the X and Y vector data entities for an orbit entity filtered at one frequency on an
 * Mpc4g2 dual channel. It walks from the owner's processing block to the dual channel, then to
 * each single channel's monitoring block, and picks the static vector entity whose frequency
 * parameter matches Frequency. Nothing is cached, so every read of XVector, YVector or the values
 * built on them repeats this lookup. Sampling, point count, physical quantity and sensor
 * orientation come from the X side, with the Y side used where the X side gives nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class Mpc4g2FilteredOrbitDataEntity : Mpc4g2DataEntity, IMpc4g2FilteredOrbitDataEntity
    {
        #region fields
        /// <summary>
        /// Persists Frequency as an object property and chains the base definition, so inherited
        /// properties are stored too. Loaded instances are built through the private Guid
        /// constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2FilteredOrbitDataEntity> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2FilteredOrbitDataEntity>(
            "fFCg23g3z3SW%dCIK0",
            new IPropertyDefinition<Mpc4g2FilteredOrbitDataEntity>[]
            {
                new ObjectDefinition<Mpc4g2FilteredOrbitDataEntity, PhysicalValue>(
                    "szGjR$EdgKuJq4Rhdq",
                    n => n.Frequency,
                    (n, v) => n.Frequency = v,
                    true)
            },
            id => new Mpc4g2FilteredOrbitDataEntity(id), 
            Mpc4g2DataEntity.PersistanceDefinition);
        #endregion

        #region Private properties
        /// <summary>
        /// Every step is null-conditional, so this is null when the owner or processing block is
        /// missing, the channel is not a dual channel, the slot is empty, or the slotted object is
        /// not a single channel.
        /// </summary>
        private Mpc4g2SingleChannel XSingleChannel => (EntityOwner?.ProcessingBlock?.Channel as Mpc4g2DualChannel)?.XSingleChannelSlot?.Object as Mpc4g2SingleChannel;
        private Mpc4g2SingleChannel YSingleChannel => (EntityOwner?.ProcessingBlock?.Channel as Mpc4g2DualChannel)?.YSingleChannelSlot?.Object as Mpc4g2SingleChannel;
        /// <summary>
        /// Null when the single channel is absent or its monitoring block does not implement the
        /// waveform owner interface.
        /// </summary>
        private IMpc4g2WaveformDataEntityOwner XWaveformDataEntityOwner => XSingleChannel?.ProcessingBlock.Monitoring as IMpc4g2WaveformDataEntityOwner;
        private IMpc4g2WaveformDataEntityOwner YWaveformDataEntityOwner => YSingleChannel?.ProcessingBlock.Monitoring as IMpc4g2WaveformDataEntityOwner;
        #endregion

        #region ISingleFrequencyDataEntity implementation

        #region IDataEntity implementation
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2FilteredOrbitDataEntity;
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override DataType DataType => DataType.Orbit;
        #endregion

        #region IFilteredOrbitDataEntity
        /// <summary>
        /// Recomputed on each read through GetXVector. The display-value getters below read it
        /// several times per call.
        /// </summary>
        public Mpc4g2VectorDomainDataEntity XVector => GetXVector();
        IVectorDataEntity IFilteredOrbitDataEntity.XVector => XVector;

        public Mpc4g2VectorDomainDataEntity YVector => GetYVector();
        IVectorDataEntity IFilteredOrbitDataEntity.YVector => YVector;

        /// <summary>
        /// The dual-channel view exposes the same vectors as the orbit view.
        /// </summary>
        IDataEntity IDualChannelDataEntity.XDataEntity => XVector;
        IDataEntity IDualChannelDataEntity.YDataEntity => YVector;

        public PhysicalValue Frequency
        {
            get => GetValue<PhysicalValue>("afur8EDCCD8u1%uIB^");
            set => SetValue(value, "ZOamuMgACJKyVnU%c&");
        }
        public override Rectifier MeasuredDataRectifier => null;
        
        /// <summary>
        /// The X owner wins whenever it exists, even if its Sampling is null. Y is consulted only
        /// when there is no X waveform owner.
        /// </summary>
        public ISamplingSettings Sampling => XWaveformDataEntityOwner != null ? XWaveformDataEntityOwner.Sampling : YWaveformDataEntityOwner?.Sampling;

        /// <summary>
        /// Unlike Sampling, this falls through to Y when the X owner exists but has no waveform. It
        /// gives 0 when neither side supplies a point count.
        /// </summary>
        public int PointCount => XWaveformDataEntityOwner?.Waveform?.PointCount ?? YWaveformDataEntityOwner?.Waveform?.PointCount ?? 0;

        /// <summary>
        /// Each bound combines the vector's max and min full display values through GetMaxAbs. The
        /// Min variants pass true as the extra argument. Each bound is null when the vector is not
        /// found.
        /// </summary>
        public PhysicalValue XMaxFullDisplayValue => XVector == null ? null : PhysicalValue.GetMaxAbs(XVector?.MaxFullDisplayValue, XVector?.MinFullDisplayValue);

        public PhysicalValue XMinFullDisplayValue => XVector == null ? null : PhysicalValue.GetMaxAbs(XVector?.MaxFullDisplayValue, XVector?.MinFullDisplayValue, true);

        public PhysicalValue YMaxFullDisplayValue => YVector == null ? null : PhysicalValue.GetMaxAbs(YVector?.MaxFullDisplayValue, YVector?.MinFullDisplayValue);

        public PhysicalValue YMinFullDisplayValue => YVector == null ? null : PhysicalValue.GetMaxAbs(YVector?.MaxFullDisplayValue, YVector?.MinFullDisplayValue, true);

        /// <summary>
        /// The default bounds use the vector's default max and min values instead of the current
        /// ones, with the same null rule.
        /// </summary>
        public PhysicalValue XDefaultMaxFullDisplayValue => XVector == null ? null : PhysicalValue.GetMaxAbs(XVector.DefaultMaxFullDisplayValue, XVector.DefaultMinFullDisplayValue);

        public PhysicalValue XDefaultMinFullDisplayValue => XVector == null ? null : PhysicalValue.GetMaxAbs(XVector.DefaultMaxFullDisplayValue, XVector.DefaultMinFullDisplayValue, true);

        public PhysicalValue YDefaultMaxFullDisplayValue => YVector == null ? null : PhysicalValue.GetMaxAbs(YVector.DefaultMaxFullDisplayValue, YVector.DefaultMinFullDisplayValue);

        public PhysicalValue YDefaultMinFullDisplayValue => YVector == null ? null : PhysicalValue.GetMaxAbs(YVector.DefaultMaxFullDisplayValue, YVector.DefaultMinFullDisplayValue, true);
        #endregion
        #region IChannelMeasurement
        /// <summary>
        /// Taken from the X vector when it has a quantity, otherwise from the Y vector, which may
        /// also be null.
        /// </summary>
        public override PhysicalQuantity PhysicalQuantity => XVector?.PhysicalQuantity != null ? XVector.PhysicalQuantity : YVector?.PhysicalQuantity;
        /// <summary>
        /// Same navigation as XSingleChannel, then reads the sensor orientation of that channel's
        /// input channel.
        /// </summary>
        public AngleValue XSensorOrientation => ((EntityOwner?.ProcessingBlock?.Channel as Mpc4g2DualChannel)?.XSingleChannelSlot?.Object as Mpc4g2SingleChannel)?.InputChannel.SensorOrientation;
        public AngleValue YSensorOrientation => ((EntityOwner?.ProcessingBlock?.Channel as Mpc4g2DualChannel)?.YSingleChannelSlot?.Object as Mpc4g2SingleChannel)?.InputChannel.SensorOrientation;
        #endregion

        #endregion

        public IMpc4g2DataEntityOwner EntityOwner => GetValue<IMpc4g2DataEntityOwner>("o&5sp$EDCCD5Cnm%s[");
        /// <summary>
        /// The array always has two slots, and either slot is null when its vector was not found.
        /// </summary>
        public override IEnumerable<ILantariaEntity> SourceEntities
            => new ILantariaEntity[] { XVector, YVector };

        /// <summary>
        /// New entities default to a filter at 1 order. The private constructor leaves Frequency to
        /// be filled in by persistence.
        /// </summary>
        public Mpc4g2FilteredOrbitDataEntity()
        {
            Frequency = new PhysicalValue(1f, SystemUnitsProvider.Units.Orders);
        }
        private Mpc4g2FilteredOrbitDataEntity(Guid id)
            : base(id)
        {
        }

        #region Methods

        /// <summary>
        /// Only fixed-frequency and order-tracked sampling are mapped. Any other mode throws
        /// NotSupportedException.
        /// </summary>
        public PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
        {
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return SystemUnitsProvider.PhysicalQuantities.Time;
                case SamplingMode.OrderTracked:
                    return SystemUnitsProvider.PhysicalQuantities.TrackedTime;
                default:
                    throw new NotSupportedException();
            }
        }

        #region IDataEntity
        public override string GetDefaultName()
        {
            // A non-zero frequency in orders gets a name that includes the value, so 2 orders
            // formats 2 into the frequency-filtered name. A null frequency, a zero value or
            // another unit falls back to the generic filtered-orbit name.
            if (Frequency != null
                && Frequency.Unit == SystemUnitsProvider.Units.Orders
                && !Frequency.Value.AlmostEquals(0f))
            {
                return string.Format(Localization.Packages.Vm600.DataEntities.DataEntityDefaultName_FrequencyFilteredOrbit, Frequency.Value);
            }

            return Localization.Packages.Vm600.DataEntities.DataEntityDefaultName_FilteredOrbit;
        }
        #endregion
        public override ValidationRuleSet GetValidationRules()
        {
            var baseValidationRules = base.GetValidationRules();

            // A missing X or Y vector each raises an activation error, so the entity cannot be
            // activated without a matching vector on both channels.
            var rules = new List<IValidationRule>()
            {
                new IsNotNullValidationRule<Mpc4g2FilteredOrbitDataEntity, Mpc4g2VectorDomainDataEntity>(Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError, e => e.XVector, _ => Localization.Packages.Vm600.Mpc4g2.NoCompatibleXVector),
                new IsNotNullValidationRule<Mpc4g2FilteredOrbitDataEntity, Mpc4g2VectorDomainDataEntity>(Lantaria.Common.Configuration.Validation.ValidationResultLevel.ActivationError, e => e.YVector, _ => Localization.Packages.Vm600.Mpc4g2.NoCompatibleYVector),
            };

            // The rules are combined with the base rule set under this entity's runtime type.
            return new ValidationRuleSet(GetType(), rules, baseValidationRules);
        }

        protected override T GetProcessingBlock<T>()
            => Mpc4g2DataEntityOwner?.ProcessingBlock as T;

        private Mpc4g2VectorDomainDataEntity GetXVector()
        {
            // The result is null when Frequency is null or the monitoring block does not own
            // frequency-domain entities.
            if (Frequency == null || (XSingleChannel?.ProcessingBlock.Monitoring as IDataEntityFrequencyDomainOwner) is not { } owner)
                return null;

            return GetVector(owner);
        }

        private Mpc4g2VectorDomainDataEntity GetYVector()
        {
            if (Frequency == null || (YSingleChannel?.ProcessingBlock.Monitoring as IDataEntityFrequencyDomainOwner) is not { } owner)
                return null;

            return GetVector(owner);
        }

        /// <summary>
        /// Returns the first static vector entity whose frequency-domain parameters have a
        /// Frequency almost equal to this one. For example, a filter at 1 order matches a vector
        /// defined at 1 order. Entities with other parameter types are skipped, and the result is
        /// null when nothing matches.
        /// </summary>
        private Mpc4g2VectorDomainDataEntity GetVector(IDataEntityDomainOwner dataEntityFrequencyDomainOwner)
            => dataEntityFrequencyDomainOwner.DomainStaticDataEntities
                    .OfType<Mpc4g2VectorDomainDataEntity>()
                    .FirstOrDefault(e => e.DomainParameters is FrequencyDomainFrequencyParameters domainFrequencyParameters && domainFrequencyParameters.Frequency.AlmostEquals(Frequency));

        #endregion
    }
}
