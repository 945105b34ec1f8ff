/*
 * Adds an Mpc4g2Sil variant of the shaft relative processing block with typed Protection and
 * Monitoring sections, both persisted as object properties under their own names. The
 * parameterless constructor creates only the Protection section and does not assign Monitoring,
 * which has a public setter. SetProtectionSection replaces Protection only with a Sil protection
 * section, and involvement is reported only for the Mpc4g2Sil device type.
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
    [LocalizedDisplayName(typeof (ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "ShaftRelativeProcessingBlock_Name")]
    public class Mpc4g2SilShaftRelativeProcessingBlock : Mpc4g2ShaftRelativeProcessingBlock
    {
        /// <summary>
        /// Both entries are defined inside the class, so the Protection setter lambda can use the
        /// private setter. Each name must match the key its property passes to GetValue and
        /// SetValue.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilShaftRelativeProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2SilShaftRelativeProcessingBlock>(
                "Mpc4g2SilShaftRelativeProcessingBlock",
                new IPropertyDefinition<Mpc4g2SilShaftRelativeProcessingBlock>[]
                    {
                        new ObjectDefinition<Mpc4g2SilShaftRelativeProcessingBlock, Mpc4g2SilShaftRelativeProcessingBlockProtectionSection >("Protection", c => c.Protection, (c, v) => c.Protection = v, true),
                        new ObjectDefinition<Mpc4g2SilShaftRelativeProcessingBlock, Mpc4g2SilShaftRelativeProcessingBlockMonitoringSection >("Monitoring", c => c.Monitoring, (c, v) => c.Monitoring = v, true)
                    },
                (id) => new Mpc4g2SilShaftRelativeProcessingBlock(id),
                Mpc4g2ShaftRelativeProcessingBlock.PersistanceDefinition);
        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
             get { return PersistanceDefinition; }
        }
        
        public Mpc4g2SilShaftRelativeProcessingBlockProtectionSection Protection
        {
            get { return GetValue<Mpc4g2SilShaftRelativeProcessingBlockProtectionSection>("Protection"); }
            private set { SetValue(value, "Protection"); }
        }
 
        /// <summary>
        /// Unlike Protection, this setter is public. The section type has no parameterless
        /// constructor, so a caller first needs a Sil protection section, such as this block's
        /// Protection, to build one.
        /// </summary>
        public Mpc4g2SilShaftRelativeProcessingBlockMonitoringSection Monitoring
        {
            get { return GetValue<Mpc4g2SilShaftRelativeProcessingBlockMonitoringSection>("Monitoring"); }
            set { SetValue(value, "Monitoring"); }
        }
 

        public Mpc4g2SilShaftRelativeProcessingBlock()
        {
            // Only Protection is created here. Monitoring stays unassigned by this constructor,
            // and the Guid constructor used by the factory assigns neither.
            Protection = new Mpc4g2SilShaftRelativeProcessingBlockProtectionSection();
        }
        
        public Mpc4g2SilShaftRelativeProcessingBlock(Guid id)
            : base(id)
        {
        }

        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // A null argument and any other section type both make the as cast yield null. Both
            // throw ArgumentException without touching Protection.
            var typedSection = protectionSection as Mpc4g2SilShaftRelativeProcessingBlockProtectionSection;
            if (typedSection == null)
            {
                throw new ArgumentException("Invalid protection section type");
            }
            Protection = typedSection;
        }
        
        public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
        {
            // True only when Mpc4g2SilDeviceType is among the given types. A call with no
            // arguments returns false.
            return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
    } 
}
