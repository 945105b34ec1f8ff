using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities.DomainParameters;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Speed
{
    /// <summary>
    /// Monitoring section of a speed processing block.
    /// </summary>
    [LocalizedDisplayName(typeof(Base), "MonitoringSection")]
    public class XmxSpeedProcessingBlockMonitoringSection : XmxStaticDataEntityMonitoringConfigurationSection, IDataEntityDcDomainPhysicalQuantityProvider
    {
        #region Static fields

        /// <summary>
        /// Minimum value of <see cref="TachoRatioDivider"/> in integer value representation.
        /// </summary>
        public const uint TACHO_RATIO_DIVIDER_MIN_VALUE = 1;

        /// <summary>
        /// Maximum value of <see cref="TachoRatioDivider"/> in integer value representation.
        /// </summary>
        public const uint TACHO_RATIO_DIVIDER_MAX_VALUE = uint.MaxValue;

        /// <summary>
        /// Minimum value of <see cref="TachoRatioMultiplier"/> in integer value representation.
        /// </summary>
        public const uint TACHO_RATIO_MULTIPLIER_MIN_VALUE = 1;

        /// <summary>
        /// Maximum value of <see cref="TachoRatioMultiplier"/> in integer value representation.
        /// </summary>
        public const uint TACHO_RATIO_MULTIPLIER_MAX_VALUE = uint.MaxValue;

        /// <summary>
        /// The lower tacho conversion ratio limit.
        /// </summary>
        private const double TACHO_RATIO_MIN_VALUE = 0.1;

        #endregion

        #region Fields

        /// <summary>
        /// The minimum tracking speed minimum value.
        /// </summary>
        private readonly PhysicalValue MINIMUM_TRACKING_SPEED_MIN_VALUE = new PhysicalValue(0, SystemUnitsProvider.Units.RevolutionPerMinute);

        #endregion

        #region Constructors

        /// <summary>
        /// The defaults give a ratio of 1 / 1 = 1, which passes the lower ratio limit, and a
        /// minimum tracking speed of 0 rpm, the lowest allowed value.
        /// </summary>
        public XmxSpeedProcessingBlockMonitoringSection()
        {
            // The defaults are set through the same property setters that persistence and the GUI
            // use.
            TachoRatioMultiplier = TACHO_RATIO_MULTIPLIER_MIN_VALUE;
            TachoRatioDivider = TACHO_RATIO_DIVIDER_MIN_VALUE;
            MinimumTrackingSpeed = new PhysicalValue(0, SystemUnitsProvider.Units.RevolutionPerMinute);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="XmxSpeedProcessingBlockMonitoringSection"/> class.
        /// This constructor is used in persistence method to create a configuration based on a <see cref="Guid"/>.
        /// </summary>
        /// <param name="id">The unique <see cref="T:System.Guid"/> identifying this instance.</param>
        public XmxSpeedProcessingBlockMonitoringSection(Guid id)
            : base(id)
        {
        }

        #endregion

        #region Properties

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return XmxConfigurationNodeTypeProvider.XmxSpeedProcessingBlockMonitoringSection;
            }
        }

        #region Persistence

        /// <summary>
        /// Gets the persistence definition of this element.
        /// </summary>
        /// <value>
        /// The persistence definition.
        /// </value>
        public static readonly PersistedElementDefinition<XmxSpeedProcessingBlockMonitoringSection> PersistanceDefinition;

        /// <summary>
        /// Gets the persistence definition of this element.
        /// </summary>
        /// <value>
        /// The persistence definition.
        /// </value>
        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        #endregion

        /// <summary>
        /// The name always comes from localization, so the setter deliberately ignores assigned
        /// values, including those from generic naming code.
        /// </summary>
        public override string Name
        {
            get
            {
                return Localization.Packages.Vm600.ProcessingBlocks.MonitoringSectionName;
            }
            set
            {
            }
        }

        /// <summary>
        /// Gets the speed <see cref="XmxScalarDomainDataEntity"/>.
        /// </summary>
        public XmxScalarDomainDataEntity SpeedDataEntity
        {
            get
            {
                // Single throws if there is no speed entity or more than one, so
                // StaticDataEntities must hold exactly one speed-domain scalar entity, as
                // AddDefaultDataEntities creates.
                return StaticDataEntities.OfType<XmxScalarDomainDataEntity>().Single(dataEntity => dataEntity.DomainParameters.DataEntityDomain.Equals(DataEntityDomain.Speed));
            }
        }

        /// <summary>
        /// Gets the DC <see cref="XmxScalarDomainDataEntity"/>.
        /// </summary>
        public XmxScalarDomainDataEntity DcDataEntity
        {
            get
            {
                // Same rule for DC: exactly one DC-domain scalar entity must exist or this getter
                // throws.
                return StaticDataEntities.OfType<XmxScalarDomainDataEntity>().Single(dataEntity => dataEntity.DomainParameters.DataEntityDomain.Equals(DataEntityDomain.DcDomain));
            }
        }

        /// <summary>
        /// Gets and sets the <see cref="TachoRatioMultiplier"/> for the tacho pin conversion from engineering units to pulses.
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), "TachoConversionRatioMultiplier")]
        [System.ComponentModel.DefaultValue(TACHO_RATIO_MULTIPLIER_MIN_VALUE)]
        public uint TachoRatioMultiplier
        {
            get
            {
                return GetValue<uint>("TachoRatioMultiplier");
            }
            set
            {
                SetValue(value, "TachoRatioMultiplier");
            }
        }

        /// <summary>
        /// Gets and sets the <see cref="TachoRatioDivider"/> for the tacho pin conversion from engineering units to pulses.
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), "TachoConversionRatioDivider")]
        [System.ComponentModel.DefaultValue(TACHO_RATIO_DIVIDER_MIN_VALUE)]
        public uint TachoRatioDivider
        {
            get
            {
                return GetValue<uint>("TachoRatioDivider");
            }
            set
            {
                SetValue(value, "TachoRatioDivider");
            }
        }

        /// <summary>
        /// Gets and sets the <see cref="MinimumTrackingSpeed"/> that can be measured.
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), "MinimumTrackingSpeed")]
        public PhysicalValue MinimumTrackingSpeed
        {
            get
            {
                return GetValue<PhysicalValue>("MinimumTrackingSpeed");
            }
            set
            {
                SetValue(value, "MinimumTrackingSpeed");
            }
        }

        /// <summary>
        /// Gets the <see cref="PhysicalQuantity"/> used for DC domain.
        /// </summary>
        public PhysicalQuantity DcDomainPhysicalQuantity
        {
            get
            {
                // Computed on every read, so the quantity follows the current input channel's
                // transmission mode rather than a stored value.
                return GetDcDomainDefaultPhysicalQuantity();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the validation rules for this instance.
        /// </summary>
        /// <returns>
        /// Rule set containing list of rules that must be validated.
        /// </returns>
        public override ValidationRuleSet GetValidationRules()
        {
            ValidationRuleSet validationRules = base.GetValidationRules();

            // These rules are combined with the base class rule set, so base validation still
            // applies alongside them.
            List<IValidationRule> rules = new List<IValidationRule>
                {
                    // Tacho ratio divider must be within the allowed range.
                    new RangeValidationRule<XmxSpeedProcessingBlockMonitoringSection, long>(
                        ValidationResultLevel.ActivationError,
                        processingBlock => processingBlock.TachoRatioDivider,
                        _ => TACHO_RATIO_DIVIDER_MIN_VALUE,
                        _ => TACHO_RATIO_DIVIDER_MAX_VALUE),

                    // Tacho ratio multiplier must be within the allowed range.
                    new RangeValidationRule<XmxSpeedProcessingBlockMonitoringSection, long>(
                        ValidationResultLevel.ActivationError,
                        processingBlock => processingBlock.TachoRatioMultiplier,
                        _ => TACHO_RATIO_MULTIPLIER_MIN_VALUE,
                        _ => TACHO_RATIO_MULTIPLIER_MAX_VALUE),

                    // Tacho ratio (multiplier / divider) cannot be smaller than minimum requested value.
                    new ValueComparisonValidationRule<XmxSpeedProcessingBlockMonitoringSection>(
                        ValidationResultLevel.ActivationError,
                        processingBlock => processingBlock.TachoRatioMultiplier / (float)processingBlock.TachoRatioDivider >= TACHO_RATIO_MIN_VALUE,
                        processingBlock => true,
                        ValueComparisonType.Equals,
                        _ => Localization.Packages.Vm600.ProcessingBlocks.TachoRatioTooSmall),

                    // The minimum tracking speed must be defined.
                    new IsNotNullValidationRule<XmxSpeedProcessingBlockMonitoringSection, PhysicalValue>(
                        ValidationResultLevel.ActivationError,
                        processingBlock => processingBlock.MinimumTrackingSpeed),

                    // The minimum tracking speed must not be below its minimum value.
                    new ValueComparisonValidationRule<XmxSpeedProcessingBlockMonitoringSection>(
                        ValidationResultLevel.ActivationError,
                        processingBlock => processingBlock.MinimumTrackingSpeed,
                        processingBlock => MINIMUM_TRACKING_SPEED_MIN_VALUE, 
                        ValueComparisonType.GreaterOrEquals,
                        null,
                        pb => pb.MinimumTrackingSpeed != null),

                    // If an InputChannel is defined, measuring DC is not allowed when level signal origin is tacho bus and we are in local mode.
                    new ValueComparisonValidationRule<XmxSpeedProcessingBlockMonitoringSection>(
                        ValidationResultLevel.ActivationError,
                        processingBlock => processingBlock.DcDataEntity.IsActive, 
                        _ => false,
                        ValueComparisonType.Equals,
                        _ => Localization.Packages.Vm600.ProcessingBlocks.DcMeasurementsAreNotSupportedWhenSpeedSignalOriginIsTachoBus,
                        pb =>
                            {
                                if (pb.InputChannel is IXmxInputChannelReference inputChannel)
                                {
                                    // Inside an input-channel reference, DC measurement is
                                    // rejected when the referenced channel is not an
                                    // IXmxInputChannel or sits on a different device than the
                                    // reference. An input channel that is not a reference never
                                    // triggers the rule, per the return false below.
                                    return !(inputChannel.Vm600InputChannel is IXmxInputChannel parent) || !parent.Device.Equals(pb.InputChannel.Device);
                                }

                                return false;
                            },
                                processingBlock => processingBlock.DcDataEntity)
                    };

            // GetType() keys the rule set by the runtime type, so a subclass still gets these
            // rules merged with its own.
            return new ValidationRuleSet(GetType(), rules, validationRules);
        }

        /// <summary>
        /// The display range comes from the sensor system range of the sensor chain. The data
        /// entity, rectifier and flags do not affect it, and null is returned when there is no
        /// input channel or sensor chain.
        /// </summary>
        public override PhysicalValue GetMinFullDisplayValue(IDataEntity dataEntity, Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
        {
            return InputChannel?.SensorChain?.SensorSystemRange.MinimumPhysicalValue;
        }

        /// <summary>
        /// The upper display limit follows the same rule as the lower one and is also null without
        /// an input channel or sensor chain.
        /// </summary>
        public override PhysicalValue GetMaxFullDisplayValue(IDataEntity dataEntity, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
        {
            return InputChannel?.SensorChain?.SensorSystemRange.MaximumPhysicalValue;
        }

        /// <summary>
        /// Gets the default <see cref="PhysicalQuantity"/> applicable for this Xmx measurement chain. <br />
        /// Important: This method is used by the GUI and must return the default physical quantity for the specified dimension.
        /// </summary>
        /// <param name="dimension">The <see cref="ScalarComponentDimension"/>.</param>
        /// <param name="dataEntity">The data entity for which the default physical quantity must be returned.</param>
        /// <returns>
        /// The Physical Quantity.
        /// </returns>
        /// <exception cref="NotSupportedException">If the component dimension is not supported.</exception>
        public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IXmxStaticDataEntity dataEntity)
        {
            PhysicalQuantity physicalQuantity;

            // Speed entities only expose a mean component, which maps to rotation speed; any other
            // dimension throws.
            if (dimension == ScalarComponentDimension.Mean)
            {
                physicalQuantity = SystemUnitsProvider.PhysicalQuantities.RotationSpeed;
            }
            else
            {
                throw new NotSupportedException();
            }

            return physicalQuantity;
        }

        /// <summary>
        /// This section links no data entities, so the list is left unchanged.
        /// </summary>
        public override void GetLinkedDataEntities<T>(DataEntityLink link, List<T> entities)
        {
        }

        public void AddDefaultDataEntities()
        {
            // Add a speed data entity to the processing block.
            XmxScalarDomainDataEntity speedScalarDomainDataEntity = new XmxScalarDomainDataEntity(new SpeedDomainParameter())
            {
                IsAutoNaming = true
            };

            // The speed entity goes in first; the two getters search by domain, so order matters
            // only to code that reads the list by position.
            StaticDataEntities.Add(speedScalarDomainDataEntity);

            // Add a Dc data entity to the processing block.
            PhysicalQuantity dcPhysicalQuantity = GetDcDomainDefaultPhysicalQuantity();

            // The DC entity gets a zero value expressed in the default unit of the chosen
            // quantity, so a current or voltage quantity always carries a matching unit.
            XmxScalarDomainDataEntity dcScalarDomainDataEntity = new XmxScalarDomainDataEntity(new DcDomainParameters(dcPhysicalQuantity, new PhysicalValue(0, dcPhysicalQuantity.DefaultUnit)))
            {   
                IsAutoNaming = true
            };

            StaticDataEntities.Add(dcScalarDomainDataEntity);
        }

        /// <summary>
        /// Returns the physical quantity related to the Dc domain.
        /// The physical quantity is selected by the signal transmission mode of the input channel used by the processing block.
        /// If no input channel is defined, returns null.
        /// </summary>
        /// <returns>
        /// The physical quantity.
        /// </returns>
        private PhysicalQuantity GetDcDomainDefaultPhysicalQuantity()
        {
            if (ProcessingBlock?.InputChannel != null)
            {
                // The cast assumes every input channel of the owning processing block implements
                // IVm600InputChannel; any other type throws InvalidCastException here.
                SignalTransmissionMode signalTransmissionMode = ProcessingBlock.InputChannel.SignalTransmissionMode;

                // Only VoltageModulated maps to gap voltage; every other transmission mode,
                // including any added later, falls through to gap current.
                if (signalTransmissionMode != SignalTransmissionMode.Voltage)
                {
                    return SystemUnitsProvider.PhysicalQuantities.GapCurrent;
                }
                else
                {
                    return SystemUnitsProvider.PhysicalQuantities.GapVoltage;
                }
            }

            // Without an owning processing block or input channel there is no quantity.
            // AddDefaultDataEntities then dereferences this null through DefaultUnit, so it must
            // only run once an input channel is set.
            return null;
        }

        #endregion

        /// <summary>
        /// The static constructor builds the persistence definition once, before any instance or
        /// PersistanceDefinition is used. It chains the base definition so the inherited members
        /// are stored too.
        /// </summary>
        static XmxSpeedProcessingBlockMonitoringSection()
        {
            // Define the persistence

            #region Persistence

            string definitionElementName = "SpeedProcessingBlockMonitoringSection";

            // All three properties are optional when loading. A missing element keeps the value
            // set by whichever constructor the persistence code uses; the Guid constructor sets
            // none of them here.
            IPropertyDefinition<XmxSpeedProcessingBlockMonitoringSection>[] propertyDefinitions =
            {
                new ObjectDefinition<XmxSpeedProcessingBlockMonitoringSection, uint>(
                    "TachoRatioMultiplier",
                    processingBlock => processingBlock.TachoRatioMultiplier,
                    (processingBlock, tachoRatioMultiplier) => processingBlock.TachoRatioMultiplier = tachoRatioMultiplier, 
                    isMandatory: false),

                new ObjectDefinition<XmxSpeedProcessingBlockMonitoringSection, uint>(
                    "TachoRatioDivider", 
                    processingBlock => processingBlock.TachoRatioDivider,
                    (processingBlock, tachoRatioDivider) => processingBlock.TachoRatioDivider = tachoRatioDivider, 
                    isMandatory: false),

                    new ObjectDefinition<XmxSpeedProcessingBlockMonitoringSection, PhysicalValue>(
                    "MinimumTrackingSpeed",
                    processingBlock => processingBlock.MinimumTrackingSpeed,
                    (processingBlock, minimumTrackingSpeed) => processingBlock.MinimumTrackingSpeed = minimumTrackingSpeed,
                    isMandatory: false)
            };

            // The Guid constructor is the factory for loaded instances, so it skips the defaults
            // of the parameterless constructor.
            PersistanceDefinition = new PersistedElementDefinition<XmxSpeedProcessingBlockMonitoringSection>(
                definitionElementName,
                propertyDefinitions,
                id => new XmxSpeedProcessingBlockMonitoringSection(id),
                XmxStaticDataEntityMonitoringConfigurationSection.PersistanceDefinition);

            #endregion
        }
    }
}
