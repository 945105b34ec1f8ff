/*
 * Provides the monitoring section held by the standard relative-shaft block's Monitoring property.
 * New sections must be given a standard protection section, which is passed on to the base class.
 * The Guid constructor serves the persistence factory. A single static persistence definition
 * names the type after the base class, adds no properties, and chains to the base definition. The
 * section counts as involved only for the Mpc4g2 standard device type.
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
    [LocalizedDisplayName(typeof(Base), "MonitoringSection")]
    public class Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSection : Mpc4g2ShaftRelativeProcessingBlockMonitoringSection
    {
        #region - - - - - - Properties - - - - - -
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }
        #endregion - - Properties - -

        #region - - - - - - Static definition - - - - - -

        /// <summary>
        /// Shared by every instance and set once by the static constructor before first use.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSection> PersistanceDefinition;

        #region - - static initialization - -
        static Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSection()
        {
            // Instances the factory creates go through the Guid constructor, so they carry no
            // protection section from this class.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSection>("Mpc4g2ShaftRelativeProcessingBlockMonitoringSection", (new ObjectDefinition.PropertyDefinition.IPropertyDefinition<Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSection>[]
            { }
            ), id => new Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSection(id), Mpc4g2ShaftRelativeProcessingBlockMonitoringSection.PersistanceDefinition);
        }
        #endregion - - - static initialization - - -

        #endregion - - - - - - Static definition - - - - - -

        #region - - - - - - Constructor - - - - - -

        /// <summary>
        /// The parameter type accepts only the standard protection section, which ties a new
        /// monitoring section to that variant.
        /// </summary>
        public Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSection(Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection protectionSection)
            : base(protectionSection)
        {
        }

        public Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSection(Guid id)
            : base(id)
        {
        }
        #endregion - - Constructor - -

        #region - - - - - - Methods - - - - - -

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True only when the standard device type is passed; no arguments give false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
        #endregion - - - Methods - - -
    }
}
