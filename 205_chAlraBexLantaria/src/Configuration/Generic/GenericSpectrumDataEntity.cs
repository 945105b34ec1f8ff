/*
 * Models a channel's spectrum signal as a persisted configuration entity. It keeps the amplitude
 * display limits, the line count, the phase settings and the window info, and derives the
 * frequency and phase display ranges from the sampling settings and the preferred phase rectifier.
 * Both constructors run SetDefaultValues, so a new entity starts with 400 lines and an amplitude
 * range of 0 to 1 in the entity's Unit. The static PersistanceDefinition lists the stored
 * properties, rebuilds instances from an id and chains to the dynamic base definition. Its setter
 * lambdas call the same validating property setters used at run time.
 */
using System;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Generic
{
    /// <summary>
    /// Represents a generic spectrum signal from a channel   
    /// </summary>
    public class GenericSpectrumDataEntity : GenericDynamicDataEntity, ISpectrumDataEntity
    {
        #region Fields

        /// <summary>
        /// These hold the raw stored limits. Readers only get them after they pass through
        /// GetFullDisplayValueSafe.
        /// </summary>
        private PhysicalValue _defaultMinFullDisplayValue;
        private PhysicalValue _defaultMaxFullDisplayValue;

        /// <summary>
        /// Both rectifier fields are written only through their setters, which accept only members
        /// of SystemRectifierProvider.Phase. SetDefaultValues does not touch them, so they hold
        /// null until assigned.
        /// </summary>
        private Rectifier _phaseMeasuredDataRectifier;
        private Rectifier _phasePreferredRectifier;

        #endregion Fields

        #region Protected Properties

        protected override ConfigurationNodeType NodeType => GenericConfigurationNodeTypeProvider.GenericSpectrumDataEntity;

        #endregion Protected Properties

        #region Public Properties

        /// <summary>
        /// Gets the element persistence definition.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Gets the type.
        /// </summary>
        public override DataType DataType => DataType.Spectrum;

        /// <summary>
        /// Gets the generic channel processing block.
        /// </summary>
        /// <value>The generic channel processing block.</value>
        [DependsOnProperty("Parent")]
        public GenericChannelProcessingBlock GenericChannelProcessingBlock => GetValue<GenericChannelProcessingBlock>(nameof(GenericChannelProcessingBlock));

        /// <summary>
        /// The channel processing block doubles as the point this signal belongs to.
        /// </summary>
        public override IPoint Point => GenericChannelProcessingBlock;

        /// <summary>
        /// Number of spectral lines. SetDefaultValues sets it to 400, and it is persisted.
        /// </summary>
        public int LineCount { get; set; }

        public PhysicalValue DefaultMinFullDisplayValue
        {
            // Every read goes through GetFullDisplayValueSafe, while the setter stores the value
            // exactly as given.
            get => GetFullDisplayValueSafe(_defaultMinFullDisplayValue);
            set => _defaultMinFullDisplayValue = value;
        }

        public PhysicalValue DefaultMaxFullDisplayValue
        {
            get => GetFullDisplayValueSafe(_defaultMaxFullDisplayValue);
            set => _defaultMaxFullDisplayValue = value;
        }

        /// <summary>
        /// The non-default limits simply forward to the default ones, so no separate amplitude
        /// range is kept for them.
        /// </summary>
        public PhysicalValue MinFullDisplayValue => DefaultMinFullDisplayValue;
        public PhysicalValue MaxFullDisplayValue => DefaultMaxFullDisplayValue;

        /// <summary>
        /// The frequency axis runs from zero up to the sampling bandwidth, and only the unit of the
        /// lower end depends on the sampling mode.
        /// </summary>
        public PhysicalValue FrequencyMaxFullDisplayValue => SamplingSettings.BandwidthPhysicalValue;

        public PhysicalValue FrequencyMinFullDisplayValue
        {
            get
            {
                // The mode picks the unit for zero: Hertz for fixed-frequency sampling and orders
                // for order tracking, so an order-tracked signal starts its axis at 0 orders. Any
                // other mode throws NotSupportedException.
                switch (SamplingSettings.Mode)
                {
                    case SamplingMode.FixedFrequency:
                        return new PhysicalValue(0f, SystemUnitsProvider.Units.Hertz, true);

                    case SamplingMode.OrderTracked:
                        return new PhysicalValue(0f, SystemUnitsProvider.Units.Orders, true);

                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Both phase limits come from the preferred rectifier and are converted to the default
        /// phase unit, so changing PhasePreferredRectifier moves both limits.
        /// </summary>
        public PhysicalValue PhaseMaxFullDisplayValue => SystemRectifierProvider.Phase.GetMaximumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);

        public PhysicalValue PhaseMinFullDisplayValue => SystemRectifierProvider.Phase.GetMinimumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit);

        public Rectifier PhasePreferredRectifier
        {
            get => _phasePreferredRectifier;
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                // A null value is rejected first with ArgumentNullException. The value is then
                // checked with LINQ Contains against the provider's full list, so only rectifiers
                // from SystemRectifierProvider.Phase are accepted.
                if (!SystemRectifierProvider.Phase.AllRectifiers().Contains(value))
                    throw new ArgumentException("Value must be one of the rectifier stored in SystemRectifierProvider.Phase class");
                
                _phasePreferredRectifier = value;
            }
        }

        public Rectifier PhaseMeasuredDataRectifier 
        { 
            get => _phaseMeasuredDataRectifier; 
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                // This applies the same null and membership checks as the PhasePreferredRectifier
                // setter.
                if (!SystemRectifierProvider.Phase.AllRectifiers().Contains(value))
                    throw new ArgumentException("Value must be one of the rectifier stored in SystemRectifierProvider.Phase class");
                _phaseMeasuredDataRectifier = value;
            }
        }

        /// <summary>
        /// This is a constant, so this entity never reports a full spectrum.
        /// </summary>
        public bool IsFullSpectrum => false;
        public bool HasPhase { get; set; }
        public string WindowTypeInfo { get; set; }

        #endregion Public Properties

        #region Constructors

        public GenericSpectrumDataEntity()
        {
            SetDefaultValues();
        }

        public GenericSpectrumDataEntity(Guid id) : base(id)
        {
            SetDefaultValues();
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Maps a sampling mode to the quantity of the frequency axis: frequency for
        /// fixed-frequency sampling and tracked frequency for order tracking. Other modes throw
        /// NotSupportedException. It uses only the mode passed in, not this entity's own
        /// SamplingSettings.
        /// </summary>
        public PhysicalQuantity GetFrequencyPhysicalQuantity(SamplingMode samplingMode)
        {
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return SystemUnitsProvider.PhysicalQuantities.Frequency;
                case SamplingMode.OrderTracked:
                    return SystemUnitsProvider.PhysicalQuantities.TrackedFrequency;
                default:
                    throw new NotSupportedException();
            }
        }

        #endregion Public Methods

        #region Protected methods

        /// <summary>
        /// The as-cast yields null instead of throwing when the block is not of type T.
        /// </summary>
        protected override T GetProcessingBlock<T>() => GenericChannelProcessingBlock as T;

        #endregion protected methods

        #region Private Methods


        /// <summary>
        /// Both constructors call this, and the limits are built with whatever Unit returns at
        /// construction time.
        /// </summary>
        private void SetDefaultValues()
        {
            LineCount = 400;
            DefaultMaxFullDisplayValue = new PhysicalValue(1f, Unit, true);
            DefaultMinFullDisplayValue = new PhysicalValue(0f, Unit, true);
        }

        #endregion Private Methods

        #region Serialization

        /// <summary>
        /// Each entry pairs a property name with getter and setter lambdas, and the factory
        /// rebuilds an entity from its stored id. The base properties come from
        /// GenericDynamicDataEntity.PersistanceDefinition. Because the rectifier setters validate,
        /// a rectifier passed in that is null or not in SystemRectifierProvider.Phase throws.
        /// </summary>
        public static readonly PersistedElementDefinition<GenericSpectrumDataEntity> PersistanceDefinition = new PersistedElementDefinition<GenericSpectrumDataEntity>(nameof(GenericSpectrumDataEntity),
            new IPropertyDefinition<GenericSpectrumDataEntity>[]
            {
                new ObjectDefinition<GenericSpectrumDataEntity, int>(nameof(LineCount), entity => entity.LineCount, (entity, v) => entity.LineCount = v, true),
                new ObjectDefinition<GenericSpectrumDataEntity, PhysicalValue>(nameof(DefaultMaxFullDisplayValue), entity => entity.DefaultMaxFullDisplayValue, (entity, v) => entity.DefaultMaxFullDisplayValue = v, true),
                new ObjectDefinition<GenericSpectrumDataEntity, PhysicalValue>(nameof(DefaultMinFullDisplayValue), entity => entity.DefaultMinFullDisplayValue, (entity, v) => entity.DefaultMinFullDisplayValue = v, true),
                new ObjectDefinition<GenericSpectrumDataEntity, Rectifier>(nameof(PhaseMeasuredDataRectifier), entity => entity.PhaseMeasuredDataRectifier, (entity, v) => entity.PhaseMeasuredDataRectifier = v, true),
                new ObjectDefinition<GenericSpectrumDataEntity, Rectifier>(nameof(PhasePreferredRectifier), entity => entity.PhasePreferredRectifier, (entity, v) => entity.PhasePreferredRectifier = v, true),
                new ObjectDefinition<GenericSpectrumDataEntity, bool>(nameof(HasPhase),  entity => entity.HasPhase, (entity, v) => entity.HasPhase = v, true),
                new ObjectDefinition<GenericSpectrumDataEntity, string>(nameof(WindowTypeInfo),  entity => entity.WindowTypeInfo, (entity, v) => entity.WindowTypeInfo = v, true)
            },
            id => new GenericSpectrumDataEntity(id),
            GenericDynamicDataEntity.PersistanceDefinition);

        #endregion Serialization
    }
}
