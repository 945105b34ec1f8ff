/*
 * Provides the protection section used by the standard shaft-end axial-position block; that
 * block's parameterless constructor creates one of these. It adds no persisted properties of its
 * own. Its static persistence definition names the type after the base class and chains to the
 * base definition, and every instance returns that definition from ElementDefinition. Both
 * constructors only forward to the base class. The section counts as involved only for the Mpc4g2
 * standard device type.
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

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftAxialPositionShaftEnd
{
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlockProtectionSection : Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection
    {
        #region - - - - - - Properties - - - - - -
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }
        #endregion - - Properties - -

        #region - - - - - - Static definition - - - - - -

        /// <summary>
        /// One definition per type, set once by the static constructor before first use and
        /// returned unchanged by ElementDefinition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlockProtectionSection> PersistanceDefinition;

        #region - - static initialization - -
        static Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlockProtectionSection()
        {
            // The empty property array means only what the chained base definition declares
            // applies. The factory lambda rebuilds a section from its id through the Guid
            // constructor.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlockProtectionSection>("Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection", (new ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlockProtectionSection>[]
            {}
            ), id => new Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlockProtectionSection(id), Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection.PersistanceDefinition);
        }
        #endregion - - - static initialization - - -

        #endregion - - - - - - Static definition - - - - - -

        #region - - - - - - Constructor - - - - - -

        /// <summary>
        /// Used by the owning block's parameterless constructor when it creates a new section.
        /// </summary>
        public Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlockProtectionSection()
            : base()
        {
        }

        public Mpc4g2StandardShaftAxialPositionShaftEndProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }
        #endregion - - Constructor - -

        #region - - - - - - Methods - - - - - -

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // A call such as IsInvolvedInDevice(Mpc4g2StandardDeviceType, other) returns true. A
            // call with no arguments returns false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
        #endregion - - - Methods - - -
    }
}
