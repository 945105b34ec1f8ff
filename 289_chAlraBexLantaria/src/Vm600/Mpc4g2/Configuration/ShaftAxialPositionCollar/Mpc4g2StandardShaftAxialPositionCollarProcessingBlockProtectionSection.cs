/*
 * Defines the standard-device protection section for the shaft axial position collar. Its
 * persistence definition declares no properties and is linked to the parent section's definition,
 * and the element definition returns it. The device check accepts only the standard type. Both
 * constructors are public and add no logic, and the Guid one is what the definition's factory
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftAxialPositionCollar
{
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.ProtectionSection))]
    public class Mpc4g2StandardShaftAxialPositionCollarProcessingBlockProtectionSection : Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection
    {
        /// <summary>
        /// The empty property array and the parent definition as last argument mean this level adds
        /// only the type name and the id-based factory.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardShaftAxialPositionCollarProcessingBlockProtectionSection>
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardShaftAxialPositionCollarProcessingBlockProtectionSection>(
            "Mpc4g2StandardShaftAxialPositionCollarProcessingBlockProtectionSection", new IPropertyDefinition<Mpc4g2StandardShaftAxialPositionCollarProcessingBlockProtectionSection>[] {}, (id) => new Mpc4g2StandardShaftAxialPositionCollarProcessingBlockProtectionSection(id),
                Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection.PersistanceDefinition);

        public override IElementDefinition ElementDefinition
        {
            // Returns the static definition shared by all instances of this class.
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// It has no base() clause, but C# still calls the base parameterless constructor
        /// implicitly, just as the sibling sections do explicitly.
        /// </summary>
        public Mpc4g2StandardShaftAxialPositionCollarProcessingBlockProtectionSection()
        {
        }

        /// <summary>
        /// Called by the factory lambda to rebuild a section from an id.
        /// </summary>
        public Mpc4g2StandardShaftAxialPositionCollarProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True only if Mpc4g2StandardDeviceType is among the arguments. An empty argument list
            // returns false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
    }
}
