/*
 * Represents a phasor data entity under a channel processing block, holding two phase rectifiers
 * and frequency display limits. The persistence definition stores those four values and chains to
 * the GenericStaticDataEntity definition. Both constructors call SetDefaultValues, so each
 * instance starts with a phase rectifier and a 0 to 1000 Hz frequency range. Rectifier setters
 * reject null and any rectifier outside the phase provider's list. Phase display limits derive
 * from the preferred rectifier, while X and Y limits mirror MaxFullDisplayValue symmetrically
 * around zero.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using static ch.AlraBex.Lantaria.SystemRectifierProvider;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Generic
{
    public class GenericPhasorDataEntity : GenericStaticDataEntity, IPhasorDataEntity, IGenericChannelDataEntity
    {
        #region Define Fields
        /// <summary>
        /// The factory uses the Guid constructor, which also applies the defaults.
        /// </summary>
        public static readonly PersistedElementDefinition<GenericPhasorDataEntity> PersistanceDefinition = new(
            nameof(GenericPhasorDataEntity),
            [
                new ObjectDefinition<GenericPhasorDataEntity, Rectifier>(nameof(PhaseMeasuredDataRectifier), entity => entity.PhaseMeasuredDataRectifier, (entity, v) => entity.PhaseMeasuredDataRectifier = v, true),
                new ObjectDefinition<GenericPhasorDataEntity, Rectifier>(nameof(PhasePreferredRectifier), entity => entity.PhasePreferredRectifier, (entity, v) => entity.PhasePreferredRectifier = v, true),
                new ObjectDefinition<GenericPhasorDataEntity, PhysicalValue>(nameof(FrequencyMaxFullDisplayValue), entity => entity.FrequencyMaxFullDisplayValue, (entity, v) => entity.FrequencyMaxFullDisplayValue = v, true),
                new ObjectDefinition<GenericPhasorDataEntity, PhysicalValue>(nameof(FrequencyMinFullDisplayValue), entity => entity.FrequencyMinFullDisplayValue, (entity, v) => entity.FrequencyMinFullDisplayValue = v, true)
            ],
            id => new GenericPhasorDataEntity(id),
            GenericStaticDataEntity.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => GenericConfigurationNodeTypeProvider.GenericPhasorDataEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override DataType DataType => DataType.Phasor;

        [DependsOnProperty(nameof(IGenericChannelDataEntity.Parent))]
        public GenericChannelProcessingBlock GenericChannelProcessingBlock => GetValue<GenericChannelProcessingBlock>();
        #endregion

        #region Public Properties
        public override IPoint Point => GenericChannelProcessingBlock;

        /// <summary>
        /// Only a rectifier returned by Phase.AllRectifiers() is accepted. Null throws
        /// ArgumentNullException and any other rectifier throws ArgumentException. The field is
        /// assigned only after both checks pass, so a rejected value leaves the previous one in
        /// place.
        /// </summary>
        public Rectifier PhasePreferredRectifier
        {
            get => _phasePreferredRectifier;
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                if (!SystemRectifierProvider.Phase.AllRectifiers().Contains(value))
                {
                    throw new ArgumentException("Not allow specifying internal rectifier");
                }

                _phasePreferredRectifier = value;
            }
        }

        /// <summary>
        /// This follows the same rules as PhasePreferredRectifier but is set and checked
        /// independently of it.
        /// </summary>
        public Rectifier PhaseMeasuredDataRectifier
        {
            get => _phaseMeasuredDataRectifier;
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                if (!SystemRectifierProvider.Phase.AllRectifiers().Contains(value))
                {
                    throw new ArgumentException("Not allow specifying internal rectifier");
                }

                _phaseMeasuredDataRectifier = value;
            }
        }

        public PhysicalQuantity PhasePhysicalQuantity => PhysicalQuantities.Phase;

        /// <summary>
        /// The limit is the provider's maximum for the preferred rectifier, converted to the phase
        /// quantity's default unit, so it changes whenever PhasePreferredRectifier changes.
        /// </summary>
        public PhysicalValue PhaseMaxFullDisplayValue => SystemRectifierProvider.Phase.GetMaximumValue(PhasePreferredRectifier).ConvertTo(PhysicalQuantities.Phase.DefaultUnit);

        public PhysicalValue PhaseMinFullDisplayValue => SystemRectifierProvider.Phase.GetMinimumValue(PhasePreferredRectifier).ConvertTo(PhysicalQuantities.Phase.DefaultUnit);

        public PhysicalValue XMaxFullDisplayValue => MaxFullDisplayValue;

        /// <summary>
        /// The range is symmetric: a MaxFullDisplayValue of 5 gives a minimum of -5. A null maximum
        /// gives a null minimum instead of throwing.
        /// </summary>
        public PhysicalValue XMinFullDisplayValue => MaxFullDisplayValue is null ? null : MaxFullDisplayValue * -1.0f;

        /// <summary>
        /// Y uses exactly the same limits as X.
        /// </summary>
        public PhysicalValue YMaxFullDisplayValue => MaxFullDisplayValue;

        public PhysicalValue YMinFullDisplayValue => MaxFullDisplayValue is null ? null : MaxFullDisplayValue * -1.0f;

        /// <summary>
        /// These are plain auto-properties with no range check. Their starting values come from
        /// SetDefaultValues.
        /// </summary>
        public PhysicalValue FrequencyMaxFullDisplayValue { get; set; }

        public PhysicalValue FrequencyMinFullDisplayValue { get; set; }

        public PhysicalQuantity FrequencyPhysicalQuantity { get; } = PhysicalQuantities.Frequency;
        #endregion

        #region Constructor
        public GenericPhasorDataEntity()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// The id is passed to the base, and the defaults are then applied as in the parameterless
        /// constructor.
        /// </summary>
        public GenericPhasorDataEntity(Guid id) : base(id)
        {
            SetDefaultValues();
        }
        #endregion

        protected override T GetProcessingBlock<T>() { return GenericChannelProcessingBlock as T; }

        /// <summary>
        /// This writes the backing fields directly, skipping the setter checks, so both rectifiers
        /// are non-null from construction on.
        /// </summary>
        private void SetDefaultValues()
        {
            _phaseMeasuredDataRectifier = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
            _phasePreferredRectifier = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
            // The default frequency range is 0 Hz to 1000 Hz.
            FrequencyMinFullDisplayValue = new PhysicalValue(0.0f, SystemUnitsProvider.Units.Hertz, true);
            FrequencyMaxFullDisplayValue = new PhysicalValue(1000.0f, SystemUnitsProvider.Units.Hertz, true);
        }

        #region Private Fields
        private Rectifier _phaseMeasuredDataRectifier;
        private Rectifier _phasePreferredRectifier;
        #endregion
    }
}
