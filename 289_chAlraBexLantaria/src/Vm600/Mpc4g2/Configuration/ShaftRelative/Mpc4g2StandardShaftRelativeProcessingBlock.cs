/*
 * Gives the Mpc4g2 standard device type its own relative-shaft processing block that carries two
 * persisted child sections, Protection and Monitoring. The static persistence definition registers
 * both with getter and setter lambdas and chains to the base class definition. The monitoring
 * section is built from a protection section. The parameterless constructor, however, creates only
 * the protection section. Monitoring must be assigned through its public setter or by the
 * persistence layer. Protection can change only through SetProtectionSection or the definition's
 * setter. Device filtering accepts only the standard device type.
 */
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftRelative
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), "ShaftRelativeProcessingBlock_Name")]
    public class Mpc4g2StandardShaftRelativeProcessingBlock : Mpc4g2ShaftRelativeProcessingBlock
    {
        #region - - - - - - Properties - - - - - -
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Private setter: outside code replaces the section only through SetProtectionSection,
        /// which enforces the standard type.
        /// </summary>
        public Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection Protection
        {
            get { return GetValue<Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection>(); }
            private set { SetValue(value); }
        }

        /// <summary>
        /// Publicly settable, unlike Protection. No constructor in this class assigns it.
        /// </summary>
        public Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSection Monitoring
        {
            get { return GetValue<Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSection>(); }
            set { SetValue(value); }
        }
        #endregion - - - - - - Properties - - - - - -

        #region - - - - - - Static definition - - - - - -

        public static readonly PersistedElementDefinition<Mpc4g2StandardShaftRelativeProcessingBlock> PersistanceDefinition;

        #region - - static initialization - -
        static Mpc4g2StandardShaftRelativeProcessingBlock()
        {
            // Registers "Protection" and "Monitoring" in that order, each with a typed getter and
            // setter lambda. The key string is the base class name.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardShaftRelativeProcessingBlock>("Mpc4g2ShaftRelativeProcessingBlock", (new IPropertyDefinition<Mpc4g2StandardShaftRelativeProcessingBlock>[] { 
                new ObjectDefinition<Mpc4g2StandardShaftRelativeProcessingBlock, Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection>("Protection", p => p.Protection, (p, protection) => p.Protection = protection , true),
                new ObjectDefinition<Mpc4g2StandardShaftRelativeProcessingBlock, Mpc4g2StandardShaftRelativeProcessingBlockMonitoringSection>("Monitoring", p => p.Monitoring, (p, monitoring) => p.Monitoring = monitoring , true)}
            ), id => new Mpc4g2StandardShaftRelativeProcessingBlock(id), Mpc4g2ShaftRelativeProcessingBlock.PersistanceDefinition);
        }
        #endregion - - - static initialization - - -

        #endregion - - - - - - Static definition - - - - - -

        #region - - - - - - Constructor - - - - - -

        public Mpc4g2StandardShaftRelativeProcessingBlock()
            : base()
        {
            // Only Protection is created. Monitoring stays unassigned here, and the Guid
            // constructor used by the factory assigns neither section.
            Protection = new Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection();
        }

        public Mpc4g2StandardShaftRelativeProcessingBlock(Guid id)
            : base(id)
        {
        }
        #endregion - - Constructor - -

        #region - - - - - - Methods - - - - - -

        /// <summary>
        /// A standard protection section replaces the current one. A null argument or any other
        /// section type throws ArgumentException and leaves Protection unchanged. The existing
        /// Monitoring section is not touched either way.
        /// </summary>
        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection section = protectionSection as Mpc4g2StandardShaftRelativeProcessingBlockProtectionSection;
            if (section == null)
            {
                throw new ArgumentException("protectionSection is not a Standard Protection Section");
            }
            Protection = section;
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // The arguments are copied into a list and compared with default equality; an empty
            // call yields false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
        #endregion - - - Methods - - -
    }
}
