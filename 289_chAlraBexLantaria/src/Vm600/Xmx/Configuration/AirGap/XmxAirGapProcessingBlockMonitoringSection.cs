/*
 * Holds the air-gap settings of a processing block's monitoring section. It adds a sensor
 * thickness and an optional hydro probe to the hydro device monitoring section, registers both for
 * persistence and checks the thickness against fixed bounds. The parameterless constructor fills
 * in defaults for new configurations. The Guid constructor sets nothing, so the persistence
 * definition can fill the values from stored data. Validation returns the base rule set together
 * with a null check and an inclusive 0–20 mm range check on the thickness.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.AirGap
{
    public class XmxAirGapProcessingBlockMonitoringSection : XmxHydroDeviceProcessingBlockMonitoringSection
    {
        #region Fields
        
        /// <summary>
        /// Lower bound of the sensor thickness; the rules compare against it inclusively, after
        /// converting both sides to the reference unit.
        /// </summary>
        private static readonly PhysicalValue _sensorThicknessMinValue = new PhysicalValue(0, SystemUnitsProvider.Units.Millimeter);
        /// <summary>
        /// Inclusive upper bound of the sensor thickness. It is also formatted into the
        /// above-maximum message.
        /// </summary>
        private static readonly PhysicalValue _sensorThicknessMaxValue = new PhysicalValue(20, SystemUnitsProvider.Units.Millimeter);
        /// <summary>
        /// Hides the inherited definition. The static constructor builds it on top of the base
        /// definition, so base properties are persisted as well.
        /// </summary>
        public new static readonly PersistedElementDefinition<XmxAirGapProcessingBlockMonitoringSection> PersistanceDefinition;
        #endregion Fields
        #region Public Properties

        protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxAirGapProcessingBlockMonitoringSection;

        #region Persistance

        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        #endregion Persistance

        /// <summary>
        /// Exposes the inherited processing under its air-gap type. The explicit cast throws
        /// InvalidCastException if the base holds a non-null object of another type.
        /// </summary>
        public new XmxAirGapProcessingBlockStandardDynamicProcessing StandardProcessing { get => (XmxAirGapProcessingBlockStandardDynamicProcessing)base.StandardProcessing; set => base.StandardProcessing = value; }
        [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.SensorThickness_Name))]
        public PhysicalValue SensorThickness { get => GetValue<PhysicalValue>(); set => SetValue(value); }
        /// <summary>
        /// Keeps only air-gap units where one unit converts to at most 10 mm. For example,
        /// millimetre gives 1 and stays, while a unit with one unit equal to 25.4 mm would be
        /// dropped. A new array is built on every access.
        /// </summary>
        public Unit[] GapPossibleUnits => SystemUnitsProvider.PhysicalQuantities.Airgap.Units.Where(unit => unit.ConvertToAnotherUnit(1, SystemUnitsProvider.Units.Millimeter) <= 10).ToArray();

        /// <summary>
        /// Declared non-mandatory in the persistence definition, so it can still be null after
        /// loading.
        /// </summary>
        public HydroProbe Probe { get => GetValue<HydroProbe>(); set => SetValue(value); }

        #endregion Public Properties

        #region Construction and finalization

        public XmxAirGapProcessingBlockMonitoringSection() : base()
        {
            // Both processings start with the scaled peak-peak band RMS rectifier as their
            // default.
            StandardProcessing = new XmxAirGapProcessingBlockStandardDynamicProcessing(SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak);
            AuxiliaryProcessing = new XmxAuxiliaryDynamicProcessing(SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak);

            // The 5 mm default lies inside 0–20 mm, so a freshly created section passes the
            // thickness rules.
            SensorThickness = new PhysicalValue(5, SystemUnitsProvider.Units.Millimeter);
        }

        /// <summary>
        /// Used by the persistence factory. Nothing is defaulted here, so SensorThickness must come
        /// from the stored data, where it is mandatory.
        /// </summary>
        public XmxAirGapProcessingBlockMonitoringSection(Guid id) : base(id)
        {
        }

        static XmxAirGapProcessingBlockMonitoringSection()
        {
            // Persists this section under its own element name with two properties:
            // SensorThickness, which is mandatory, and Probe, which is optional. The last argument
            // chains the hydro device section's definition.
            PersistanceDefinition = new PersistedElementDefinition<XmxAirGapProcessingBlockMonitoringSection>
                                        (
                                                PersistanceStrings.XmxAirGapProcessingBlockMonitoringSection,
                                                new IPropertyDefinition<XmxAirGapProcessingBlockMonitoringSection>[]
                                                    {
                                                        new ObjectDefinition<XmxAirGapProcessingBlockMonitoringSection, PhysicalValue>(PersistanceStrings.SensorThickness, section => section.SensorThickness, (section, physicalValue) => section.SensorThickness = physicalValue, isMandatory: true),
                                                        new ObjectDefinition<XmxAirGapProcessingBlockMonitoringSection, HydroProbe>(PersistanceStrings.Probe, pb => pb.Probe, (section, hydroProbe) => section.Probe = hydroProbe, isMandatory: false),
                                                    },
                                                id => new XmxAirGapProcessingBlockMonitoringSection(id), XmxHydroDeviceProcessingBlockMonitoringSection.PersistanceDefinition
                                        );
        }

        #endregion Construction and finalization

        #region Configuration
        /// <summary>
        /// Builds the thickness rules and attaches the inherited rules to the same set.
        /// </summary>
        public override ValidationRuleSet GetValidationRules()
        { 
            ValidationRuleSet base_rules = base.GetValidationRules();

            // Both range rules carry a condition that skips them when the thickness is null, so
            // ConvertToReference is never called on null. A missing value is then reported only by
            // the null rule. For example, 25 mm fails only the maximum rule, and 3 mm passes all
            // three.
            var rules = new List<IValidationRule>
            {
                new IsNotNullValidationRule<XmxAirGapProcessingBlockMonitoringSection, PhysicalValue>(ValidationResultLevel.ActivationError, section => section.SensorThickness),
                
                new ValueComparisonValidationRule<XmxAirGapProcessingBlockMonitoringSection>(ValidationResultLevel.ActivationError, 
                                                                                        section => section.SensorThickness.ConvertToReference().Value, 
                                                                                        section => _sensorThicknessMinValue.ConvertToReference().Value, 
                                                                                        ValueComparisonType.GreaterOrEquals, 
                                                                                        _ => string.Format(ProcessingBlocks.SensorThicknessBelowMin, _sensorThicknessMinValue),
                                                                                        monitoringSection => monitoringSection.SensorThickness != null),
                new ValueComparisonValidationRule<XmxAirGapProcessingBlockMonitoringSection>(ValidationResultLevel.ActivationError, section => section.SensorThickness.ConvertToReference().Value,
                                                                                                                       section => _sensorThicknessMaxValue.ConvertToReference().Value,
                                                                                                                       ValueComparisonType.LessOrEquals,
                                                                                                                       _ => string.Format(ProcessingBlocks.SensorThicknessAboveMax, _sensorThicknessMaxValue),
                                                                                                                       monitoringSection => monitoringSection.SensorThickness != null)};

            // Keyed by GetType() rather than this class, so a derived section gets its own runtime
            // type here.
            return new ValidationRuleSet(GetType(), rules, base_rules);
        }
        #endregion Configuration
    }
}
