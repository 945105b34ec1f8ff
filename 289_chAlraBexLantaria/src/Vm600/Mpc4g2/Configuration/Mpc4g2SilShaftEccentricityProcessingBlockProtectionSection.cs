/*
 * Defines the Sil protection section held by the Sil eccentricity block's Protection property, the
 * only type its SetProtectionSection accepts. It adds no persisted properties, exposes its own
 * element definition, and reports involvement only for the Mpc4g2Sil device type.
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
    [LocalizedDisplayName(typeof (ch.AlraBex.Lantaria.Localization.Packages.Common.Base), "ProtectionSection")]
    public class Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection : Mpc4g2ShaftEccentricityProcessingBlockProtectionSection
    {
        /// <summary>
        /// No properties are declared here beyond the base definition passed last. The factory
        /// lambda rebuilds a stored section through the Guid constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection>(
                "Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection", 
                new IPropertyDefinition<Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection>[] {}, 
                (id) => new Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection(id),
                Mpc4g2ShaftEccentricityProcessingBlockProtectionSection.PersistanceDefinition);

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }        
        
        public Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection()
        {
        }

        public Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
        {
            // Builds a list from the params array and checks it for Mpc4g2SilDeviceType. For
            // example, an empty call returns false, and a call with two types where one is the Sil
            // type returns true.
            return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
    }
}
