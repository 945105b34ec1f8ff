/*
 * Defines the Sil protection section that the Sil axial position collar block creates in its
 * parameterless constructor. It adds no persisted properties, exposes its own element definition
 * so it is stored under its own type name, and claims involvement only in the Mpc4g2Sil device
 * type.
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
    public class Mpc4g2SilShaftAxialPositionCollarProcessingBlockProtectionSection : Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection
    {
        /// <summary>
        /// Stored sections are rebuilt through the Guid constructor by the factory lambda. The
        /// empty array means this type declares no properties beyond the base definition passed
        /// last.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilShaftAxialPositionCollarProcessingBlockProtectionSection> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2SilShaftAxialPositionCollarProcessingBlockProtectionSection>(
                "Mpc4g2SilShaftAxialPositionCollarProcessingBlockProtectionSection", 
                new IPropertyDefinition<Mpc4g2SilShaftAxialPositionCollarProcessingBlockProtectionSection>[] {}, 
                (id) => new Mpc4g2SilShaftAxialPositionCollarProcessingBlockProtectionSection(id),
                Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }        
        
        public Mpc4g2SilShaftAxialPositionCollarProcessingBlockProtectionSection()
        {
        }

        public Mpc4g2SilShaftAxialPositionCollarProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
        {
            // Copies the params array into a list and tests it for Mpc4g2SilDeviceType with the
            // default equality. A call with no arguments returns false. A call listing several
            // device types returns true if any one of them is the Sil type.
            return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
    }
}
