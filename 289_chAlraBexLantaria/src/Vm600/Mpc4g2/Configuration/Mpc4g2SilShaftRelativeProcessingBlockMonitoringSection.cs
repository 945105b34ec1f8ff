/*
 * Defines the Sil monitoring section for the Sil shaft relative block's Monitoring property. A new
 * section is built from a Sil protection section, or rebuilt by Guid through the persistence
 * factory. It adds no persisted properties, exposes its own element definition, and reports
 * involvement only for the Mpc4g2Sil device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    [LocalizedDisplayName(typeof (ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "MonitoringSection")]
    public class Mpc4g2SilShaftRelativeProcessingBlockMonitoringSection : Mpc4g2ShaftRelativeProcessingBlockMonitoringSection
    {
        /// <summary>
        /// The empty property array adds nothing to the base definition passed last. Restored
        /// sections come from the Guid constructor, not the protection-section one.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilShaftRelativeProcessingBlockMonitoringSection> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2SilShaftRelativeProcessingBlockMonitoringSection>(
                "Mpc4g2SilShaftRelativeProcessingBlockMonitoringSection", 
                new IPropertyDefinition<Mpc4g2SilShaftRelativeProcessingBlockMonitoringSection>[] {}, 
                (id) => new Mpc4g2SilShaftRelativeProcessingBlockMonitoringSection(id),
                Mpc4g2ShaftRelativeProcessingBlockMonitoringSection.PersistanceDefinition);

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }        
        
        /// <summary>
        /// Accepts only the Sil protection section type, not the base type, and hands it to the
        /// base constructor.
        /// </summary>
        public Mpc4g2SilShaftRelativeProcessingBlockMonitoringSection(Mpc4g2SilShaftRelativeProcessingBlockProtectionSection protectionSection)
            : base(protectionSection)
        {
        }

        public Mpc4g2SilShaftRelativeProcessingBlockMonitoringSection(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
        {
            // Copies the params array into a list and checks for Mpc4g2SilDeviceType. For example,
            // an empty call gives false.
            return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
    }
}
