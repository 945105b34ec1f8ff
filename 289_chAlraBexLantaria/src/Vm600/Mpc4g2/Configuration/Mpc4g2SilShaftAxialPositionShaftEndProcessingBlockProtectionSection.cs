/*
 * Defines the Sil protection section that the Sil shaft-end block assigns in its parameterless
 * constructor. It declares no persisted properties of its own, returns its own element definition
 * so it is stored under its own type name, and reports involvement only for the Mpc4g2Sil device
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
    public class Mpc4g2SilShaftAxialPositionShaftEndProcessingBlockProtectionSection : Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection
    {
        /// <summary>
        /// The empty property array adds nothing to the base section definition passed last. The
        /// factory lambda rebuilds a stored section through the Guid constructor.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilShaftAxialPositionShaftEndProcessingBlockProtectionSection> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2SilShaftAxialPositionShaftEndProcessingBlockProtectionSection>(
                "Mpc4g2SilShaftAxialPositionShaftEndProcessingBlockProtectionSection", 
                new IPropertyDefinition<Mpc4g2SilShaftAxialPositionShaftEndProcessingBlockProtectionSection>[] {}, 
                (id) => new Mpc4g2SilShaftAxialPositionShaftEndProcessingBlockProtectionSection(id),
                Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection.PersistanceDefinition);

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }        
        
        public Mpc4g2SilShaftAxialPositionShaftEndProcessingBlockProtectionSection()
        {
        }

        public Mpc4g2SilShaftAxialPositionShaftEndProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
        {
            // True only if Mpc4g2SilDeviceType is among the given types. For example, no arguments
            // gives false. Passing an explicit null array makes the List constructor throw
            // ArgumentNullException.
            return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
    }
}
