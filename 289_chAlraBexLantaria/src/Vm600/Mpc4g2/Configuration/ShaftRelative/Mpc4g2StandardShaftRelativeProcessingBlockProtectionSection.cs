/*
 * Provides the protection section that the standard relative-shaft block stores in Protection and
 * accepts in SetProtectionSection. It adds no persisted properties. Its static definition uses the
 * base class name as key and chains to the base definition. Both constructors forward to the base
 * class, and the section reports itself as involved only for the Mpc4g2 standard device type.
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

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftRelative
{
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection : Mpc4g2ShaftRelativeProcessingBlockProtectionSection
    {
        #region - - - - - - Properties - - - - - -
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }
        #endregion - - Properties - -

        #region - - - - - - Static definition - - - - - -

        /// <summary>
        /// Assigned once by the static constructor and returned by ElementDefinition for every
        /// instance.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection> PersistanceDefinition;

        #region - - static initialization - -
        static Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection()
        {
            // Empty property array; the factory lambda rebuilds sections through the Guid
            // constructor.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection>("Mpc4g2ShaftRelativeProcessingBlockProtectionSection", (new ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection>[]
            {}
            ), id => new Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection(id), Mpc4g2ShaftRelativeProcessingBlockProtectionSection.PersistanceDefinition);
        }
        #endregion - - - static initialization - - -

        #endregion - - - - - - Static definition - - - - - -

        #region - - - - - - Constructor - - - - - -

        /// <summary>
        /// Used by the owning block's parameterless constructor to create its initial section.
        /// </summary>
        public Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection()
            : base()
        {
        }

        public Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }
        #endregion - - Constructor - -

        #region - - - - - - Methods - - - - - -

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // IsInvolvedInDevice() with no arguments returns false, and any list containing the
            // standard device type returns true.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
        #endregion - - - Methods - - -
    }
}
