/*
 * Configures the protection of a processing block that combines the X and Y bearing absolute
 * vibration blocks of one dual channel into a single Vmax result. The section persists three
 * things: the Vmax method, one Vmax static data entity and a sensor-not-OK check entity. The X and
 * Y blocks are not stored here; they are looked up on each access through the parent processing
 * block's dual channel. Validation, display ranges, default physical quantities and the speed
 * reference are all derived from those two blocks, so several members fall back to null, 0 or a
 * skipped check while a block is missing. Assigning VElteToEntity, directly or through
 * StaticDataEntities, keeps DataEntities in step through HandleAfterNewValueSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DataEntities;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600;
using FrequencySpanParameters = ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan.FrequencySpanParameters;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public abstract class Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection : Mpc4g2StaticDataEntityProtectionConfigurationSection, IMpc4g2SpeedReferenceOwner, ISpeedReferenceOwner
    {
        /// <summary>
        /// Each entry reads and writes its property through the public accessors, so restored
        /// values go through the same SetValue path as edits made in code. The base section's
        /// definition is chained last, so inherited settings are persisted as well.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection>(nameof(Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection), new ObjectDefinition<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection, Mpc4g2VMaxMethod>(nameof(Method), s => s.Method, (s, i) => s.Method = i), new ObjectDefinition<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection, Mpc4g2VMaxStaticDataEntity>(nameof(VElteToEntity), section => section.VElteToEntity, (section, vElteToEntity) => section.VElteToEntity = vElteToEntity), new ObjectDefinition<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection, Mpc4g2DualSensorNokCheckBooleanEntity>(nameof(SensorNotOkCheckBooleanEntity), section => section.SensorNotOkCheckBooleanEntity, (section, dualSensorNotOkCheckBooleanEntity) => section.SensorNotOkCheckBooleanEntity = dualSensorNotOkCheckBooleanEntity), Mpc4g2StaticDataEntityProtectionConfigurationSection.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The name is always the localized protection resource. The setter discards any assigned
        /// value, so renaming the section has no effect.
        /// </summary>
        public override string Name
        {
            get => Lantaria.Vm600.Properties.Resources.Protection;
            set { }
        }

        public Mpc4g2VMaxMethod Method
        {
            get => GetValue<Mpc4g2VMaxMethod>(nameof(Method));
            set => SetValue(value, nameof(Method));
        }

        public Mpc4g2VMaxStaticDataEntity VElteToEntity
        {
            get => GetValue<Mpc4g2VMaxStaticDataEntity>(nameof(VElteToEntity));
            set => SetValue(value, nameof(VElteToEntity));
        }

        public Mpc4g2DualSensorNokCheckBooleanEntity SensorNotOkCheckBooleanEntity
        {
            get => GetValue<Mpc4g2DualSensorNokCheckBooleanEntity>(nameof(SensorNotOkCheckBooleanEntity));
            set => SetValue(value, nameof(SensorNotOkCheckBooleanEntity));
        }

        /// <summary>
        /// The path runs from this section's processing block to its channel, which must be a
        /// Mpc4g2DualChannel, then to the X slot's object. Any null link, or a channel that is not
        /// dual, yields null. A slot block of another type makes the cast throw.
        /// </summary>
        public Mpc4g2BearingAbsoluteVibrationProcessingBlock XProcessingBlock => (Mpc4g2BearingAbsoluteVibrationProcessingBlock)(ProcessingBlock?.Channel as Mpc4g2DualChannel)?.XSingleChannelSlot?.Object?.ProcessingBlock;

        public Mpc4g2BearingAbsoluteVibrationProcessingBlock YProcessingBlock => (Mpc4g2BearingAbsoluteVibrationProcessingBlock)(ProcessingBlock?.Channel as Mpc4g2DualChannel)?.YSingleChannelSlot?.Object?.ProcessingBlock;

        /// <summary>
        /// Both orientations are converted to the reference angle convention and then to degrees
        /// before they are compared, so channels configured in different conventions or units still
        /// compare correctly. If either input channel is missing, the result is 0.
        /// </summary>
        public float SensorOrientationDeltaInDegrees
        {
            get
            {
                var xInputChannel = this.XProcessingBlock?.InputChannel;
                var yInputChannel = this.YProcessingBlock?.InputChannel;

                if (xInputChannel == null || yInputChannel == null) return 0;

                var angleX = xInputChannel.SensorOrientation.ConvertTo(AngleConvention.ReferenceConvention).ConvertTo(SystemUnitsProvider.Units.Degree);
                var angleY = yInputChannel.SensorOrientation.ConvertTo(AngleConvention.ReferenceConvention).ConvertTo(SystemUnitsProvider.Units.Degree);

                return LantariaMath.CalculateAbsoluteDifferenceBetweenAnglesInDegrees(angleX.Value, angleY.Value);
            }
        }

        [DependsOnProperty(nameof(VElteToEntity))]
        public override LantariaObservableCollection<IDataEntity> StaticDataEntities
        {
            // Each read builds a new collection holding zero or one entity. Changing the returned
            // collection does not change the section; assign the property instead.
            get => GetStaticDataEntities();
            // Only the first Vmax entity in the assigned collection is kept, and any other
            // entities are dropped. Assigning null or a collection without one clears
            // VElteToEntity.
            set => VElteToEntity = value?.OfType<Mpc4g2VMaxStaticDataEntity>().FirstOrDefault();
        }

        /// <summary>
        /// Uses X's speed reference when the X block exists and has one, and otherwise Y's.
        /// Validation requires both to be equal, so either one normally serves.
        /// </summary>
        public IMpc4g2ScalarDataEntity SpeedReference => XProcessingBlock?.Protection.SpeedReference ?? YProcessingBlock?.Protection.SpeedReference;

        /// <summary>
        /// A new section starts with the Vmax measurement method, a freshly created auto-named Vmax
        /// entity with output number 0, and a new sensor check entity. The Guid constructor below
        /// assigns none of these.
        /// </summary>
        protected Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection()
        {
            Method = Mpc4g2VMaxMethod.MeasurementOfVmax;
            VElteToEntity = new MeasurementOfVelteToEntityFactory().CreateEntity();
            VElteToEntity.IsAutoNaming = true;
            VElteToEntity.MeasurementOutputNumber = 0;
            SensorNotOkCheckBooleanEntity = new Mpc4g2DualSensorNokCheckBooleanEntity();
        }

        protected Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// The rules below are added on top of the base rules, and all of them block activation.
        /// Each rule that compares X with Y runs only when both blocks exist, so a missing block
        /// reports just its not-null error instead of failing inside the selectors. Each
        /// sampling-mode rule runs only when that block has an input channel.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        {
           var validationRuleSet= base.GetValidationRules();
            
            // The orientation rule needs the X and Y sensors at least 30 degrees apart. For
            // example, a delta of 20 fails and a delta of 90 passes. A missing input channel gives
            // 0 and therefore fails this rule.
            var newValidationRules = new List<IValidationRule>()
            {
                new IsNotNullValidationRule<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection, Mpc4g2BearingAbsoluteVibrationProcessingBlock>(ValidationResultLevel.ActivationError, section => section.XProcessingBlock),
                new IsNotNullValidationRule<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection, Mpc4g2BearingAbsoluteVibrationProcessingBlock>(ValidationResultLevel.ActivationError, section => section.YProcessingBlock),
                new EqualsValidationRule<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection, Guid>(ValidationResultLevel.ActivationError, section => section.XProcessingBlock.Device.Id, section => section.YProcessingBlock.Device.Id, _ => Base.ProcessingBlocksMustResideOnSameModuleValidation, section => section.XProcessingBlock != null && section.YProcessingBlock != null),
                new EqualsValidationRule<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection, FrequencySpanParameters>(ValidationResultLevel.ActivationError, section => section.XProcessingBlock.Protection.FrequencySpanParameters, section => section.YProcessingBlock.Protection.FrequencySpanParameters, _ => Base.ProcessingBlocksMustHaveSameFilterSettingsValidation, section => section.XProcessingBlock != null && section.YProcessingBlock != null),
                new EqualsValidationRule<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection, PhysicalQuantity>(ValidationResultLevel.ActivationError, section => section.XProcessingBlock.PhysicalQuantity, section => section.YProcessingBlock.PhysicalQuantity, _ => Base.ProcessingBlocksMustHaveSamePhysicalQuantityValidation, section => section.XProcessingBlock != null && section.YProcessingBlock != null),
                new ValueComparisonValidationRule<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection>(ValidationResultLevel.ActivationError, section =>  section.SensorOrientationDeltaInDegrees, _ =>  30f, ValueComparisonType.GreaterOrEquals, _ => Base.XandYSensorOrientations30DegreesValidation, section => section.XProcessingBlock != null && section.YProcessingBlock != null),
                new EqualsValidationRule<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection, IScalarDataEntity>(ValidationResultLevel.ActivationError, section => section.XProcessingBlock.Protection.SpeedReference, section => section.YProcessingBlock.Protection.SpeedReference, _ => Base.ProcessingBlocksMustHaveSameTachoReferenceValidation, section => section.XProcessingBlock != null && section.YProcessingBlock != null),
                new EqualsConstantValidationRule<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection, SamplingMode>(ValidationResultLevel.ActivationError, section => section.XProcessingBlock.Protection.Sampling.Mode, SamplingMode.FixedFrequency, _ => Base.SingleProcessingBlockInDualBearingAbsoluteProcessingBlockMustBeInFixedFrequency, protectionSection => protectionSection?.XProcessingBlock?.InputChannel != null),
                new EqualsConstantValidationRule<Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection, SamplingMode>(ValidationResultLevel.ActivationError, section => section.YProcessingBlock.Protection.Sampling.Mode, SamplingMode.FixedFrequency, _ => Base.SingleProcessingBlockInDualBearingAbsoluteProcessingBlockMustBeInFixedFrequency, protectionSection => protectionSection?.YProcessingBlock?.InputChannel != null)
            };

            // The new rules are combined with the base rule set, which is passed in as the parent.
            return new ValidationRuleSet(GetType(), newValidationRules, validationRuleSet);
        }

        /// <summary>
        /// Copying one set of parameters into both blocks keeps their filter settings equal, which
        /// the validation demands. Both blocks must exist; if either is null, the call throws a
        /// NullReferenceException.
        /// </summary>
        public void SetFrequencySpanParametersToSingleChannels(FrequencySpanParameters frequencySpanParameters)
        {
            this.XProcessingBlock.Protection.FrequencySpanParameters.CopyFrom(frequencySpanParameters);
            this.YProcessingBlock.Protection.FrequencySpanParameters.CopyFrom(frequencySpanParameters);
        }

        /// <summary>
        /// Amplitude takes X's physical quantity, or Y's when X is absent; validation requires the
        /// two to match. Orientation exists only when the Vmax entity is a vector entity, so any
        /// other entity type gives null. Other dimensions also give null.
        /// </summary>
        public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IMpc4g2StaticDataEntity dataEntity)
        {
            switch (dimension)
            {
                case ScalarComponentDimension.Amplitude:
                    return this.XProcessingBlock != null ? this.XProcessingBlock.PhysicalQuantity : this.YProcessingBlock?.PhysicalQuantity;

                case ScalarComponentDimension.Orientation:
                    var vMaxVector = this.VElteToEntity as Mpc4g2VMaxVectorDataEntity;
                    return vMaxVector?.OrientationPhysicalQuantity;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Only the Vmax entity is added to the dictionary; the sensor check entity is not
        /// included.
        /// </summary>
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            AddEntityToDictionary(entities, this.VElteToEntity);
        }

        public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
        {

        }

        /// <summary>
        /// Both blocks need a dynamic input channel whose AC measurement range has a unit, and both
        /// units must belong to the same units group; otherwise the result is null. When those
        /// hold, the larger of the two maxima is returned. For example, X ranges of 0–20 mm/s and Y
        /// ranges of 0–50 mm/s give 50 mm/s.
        /// </summary>
        public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
        {
            var physicalValueRangeX = (this.XProcessingBlock?.InputChannel as IMpc4g2DynamicInputChannel)?.EngineeringAcMeasurementRange;
            var physicalValueRangeY = (this.YProcessingBlock?.InputChannel as IMpc4g2DynamicInputChannel)?.EngineeringAcMeasurementRange;

            return physicalValueRangeX?.Unit == null || physicalValueRangeY?.Unit == null || !physicalValueRangeX.Unit.UnitsGroup.Equals(physicalValueRangeY.Unit.UnitsGroup)? null: PhysicalValue.Max(physicalValueRangeX.MaximumPhysicalValue, physicalValueRangeY.MaximumPhysicalValue);
        }

        /// <summary>
        /// The conditions are the same as for the maximum. The result is always zero, expressed in
        /// the unit of X's minimum, whatever the actual minima are. For example, the ranges above
        /// give 0 mm/s.
        /// </summary>
        public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
        {
            var physicalValueRangeX = (this.XProcessingBlock?.InputChannel as IMpc4g2DynamicInputChannel)?.EngineeringAcMeasurementRange;
            var physicalValueRangeY = (this.YProcessingBlock?.InputChannel as IMpc4g2DynamicInputChannel)?.EngineeringAcMeasurementRange;

            return physicalValueRangeX?.Unit == null || physicalValueRangeY?.Unit == null || !physicalValueRangeX.Unit.UnitsGroup.Equals(physicalValueRangeY.Unit.UnitsGroup) ? null : new PhysicalValue(0, physicalValueRangeX.MinimumPhysicalValue.Unit);
        }

        /// <summary>
        /// The Vmax entity is listed only when it is set. The sensor check entity is added without
        /// a check, so it must be assigned before children are listed.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            if (this.VElteToEntity != null)
            {
                children.Add(this.VElteToEntity);
            }
            children.Add(this.SensorNotOkCheckBooleanEntity);
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // The base handling runs first, and only then is the DataEntities list adjusted.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(VElteToEntity))
            {
                // Keeps DataEntities in step with VElteToEntity. The old entity is removed before
                // the new one is added, so a replacement never leaves two Vmax entities listed.
                if (previousValue is Mpc4g2VMaxStaticDataEntity entity)
                {
                    this.DataEntities.RemoveItem(entity);
                }

                if (newValue is Mpc4g2VMaxStaticDataEntity entity2)
                {
                    this.DataEntities.AddItem(entity2);
                }
            }
        }

        /// <summary>
        /// An unset Vmax entity gives an empty collection rather than one holding null.
        /// </summary>
        private LantariaObservableCollection<IDataEntity> GetStaticDataEntities()
        {
            if (this.VElteToEntity == null)
            {
                return new LantariaObservableCollection<IDataEntity>();
            }

            return new LantariaObservableCollection<IDataEntity> { this.VElteToEntity };
        }
    }
}
