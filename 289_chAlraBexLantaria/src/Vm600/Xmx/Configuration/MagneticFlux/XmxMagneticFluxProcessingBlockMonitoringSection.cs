/*
 * Configures monitoring for a magnetic-flux block by extending the hydro-device monitoring section
 * with one persisted flux probe. A new section starts with standard and auxiliary dynamic
 * processing that both prefer the scaled peak-peak band RMS rectifier, but a section restored by
 * id gets no such defaults. Validation adds no rules and passes on the parent rules unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.MagneticFlux
{
    /// <summary>
    /// Persistence lists only the flux probe, read and written through the property, and chains to
    /// the hydro-device definition for every other value.
    /// </summary>
    public class XmxMagneticFluxProcessingBlockMonitoringSection : XmxHydroDeviceProcessingBlockMonitoringSection
    {
        //──────────┤ Persistance ├──────────
        public static readonly PersistedElementDefinition<XmxMagneticFluxProcessingBlockMonitoringSection> PersistanceDefinition
            = new PersistedElementDefinition<XmxMagneticFluxProcessingBlockMonitoringSection>(nameof(XmxMagneticFluxProcessingBlockMonitoringSection), new IPropertyDefinition<XmxMagneticFluxProcessingBlockMonitoringSection>[]
                {
                    new ObjectDefinition<XmxMagneticFluxProcessingBlockMonitoringSection, HydroFluxProbe>(nameof(FluxProbe),pb => pb.FluxProbe, (section, hydroFluxProbe) => section.FluxProbe = hydroFluxProbe),
                },
                id => new XmxMagneticFluxProcessingBlockMonitoringSection(id),
                XmxHydroDeviceProcessingBlockMonitoringSection.PersistanceDefinition);

        //──────────┤ Properties ├──────────
        protected override ConfigurationNodeType NodeType
            => XmxConfigurationNodeTypeProvider.XmxMagneticFluxProcessingBlockMonitoringSection;
        public override IElementDefinition ElementDefinition
            => PersistanceDefinition;
        /// <summary>
        /// The value lives in the base class's named value store under the key FluxProbe, not in a
        /// field of this class.
        /// </summary>
        public HydroFluxProbe FluxProbe
        {
            get => GetValue<HydroFluxProbe>(nameof(FluxProbe));
            set => SetValue(value, nameof(FluxProbe));
        }

        //──────────┤ Constructors ├──────────
        public XmxMagneticFluxProcessingBlockMonitoringSection()
        {
            // Fill the members with default values.
            #region Processing
            StandardProcessing = new XmxMagneticFluxProcessingBlockStandardDynamicProcessing(SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak);
            // The auxiliary processing gets the same preferred rectifier as the standard
            // processing, so both start from identical spectrum settings.
            AuxiliaryProcessing = new XmxAuxiliaryDynamicProcessing(SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak);

            #endregion
        }

        /// <summary>
        /// Sets no processing defaults, since the persistence factory calls this and loads the
        /// values itself.
        /// </summary>
        public XmxMagneticFluxProcessingBlockMonitoringSection(Guid id) : base(id)
        { }

        //──────────┤ Methods ├──────────
        public override ValidationRuleSet GetValidationRules()
        {
            ValidationRuleSet parentValidationRules = base.GetValidationRules();
            // Stays empty, so the returned set contains only the parent's rules, tagged with the
            // runtime type.
            List<IValidationRule> validationRules = new List<IValidationRule>();

            return new ValidationRuleSet(GetType(), validationRules, parentValidationRules);
        }
    }
}
