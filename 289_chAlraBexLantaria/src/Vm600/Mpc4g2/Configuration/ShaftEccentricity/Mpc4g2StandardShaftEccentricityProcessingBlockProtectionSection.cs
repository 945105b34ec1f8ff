/*
 * Provides the protection section that the standard eccentricity block stores in its Protection
 * property and accepts in SetProtectionSection. It declares no persisted properties of its own. It
 * registers a single static persistence definition that names the type after the base class and
 * chains to the base definition. ElementDefinition returns that definition for every instance.
 * Both constructors simply forward to the base class. The section reports itself as involved only
 * for the Mpc4g2 standard device type.
 */
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftEccentricity
{
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection : Mpc4g2ShaftEccentricityProcessingBlockProtectionSection
    {
        #region - - - - - - Properties - - - - - -
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }
        #endregion - - Properties - -

        #region - - - - - - Static definition - - - - - -

        /// <summary>
        /// Set once by the static constructor, which runs before the first instance is created or
        /// this field is read.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection> PersistanceDefinition;

        #region - - static initialization - -
        static Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection()
        {
            // Empty property array, base-class-style name, factory through the Guid constructor,
            // and the base definition passed last.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection>("Mpc4g2ShaftEccentricityProcessingBlockProtectionSection", (new ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection>[]
            {}
            ), id => new Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection(id), Mpc4g2ShaftEccentricityProcessingBlockProtectionSection.PersistanceDefinition);
        }
        #endregion - - - static initialization - - -

        #endregion - - - - - - Static definition - - - - - -

        #region - - - - - - Constructor - - - - - -

        /// <summary>
        /// Called by the owning block's parameterless constructor to create a new section.
        /// </summary>
        public Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection()
            : base()
        {
        }

        public Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }
        #endregion - - Constructor - -

        #region - - - - - - Methods - - - - - -

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True only when the standard device type is among the arguments; an empty call
            // returns false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
        #endregion - - - Methods - - -
    }
}
