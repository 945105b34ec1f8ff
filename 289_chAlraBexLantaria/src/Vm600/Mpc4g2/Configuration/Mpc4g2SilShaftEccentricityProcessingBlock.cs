/*
 * Adds an Mpc4g2Sil variant of the shaft eccentricity processing block that declares its own typed
 * Protection property and persists it under the name "Protection". A new block gets a fresh Sil
 * protection section from its parameterless constructor. A replacement can come in later through
 * SetProtectionSection, which accepts only that Sil section type. Involvement is reported only for
 * the Mpc4g2Sil device type.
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
    [LocalizedDisplayName(typeof (ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "ShaftEccentricityProcessingBlock_Name")]
    public class Mpc4g2SilShaftEccentricityProcessingBlock : Mpc4g2ShaftEccentricityProcessingBlock
    {
        public static readonly PersistedElementDefinition<Mpc4g2SilShaftEccentricityProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2SilShaftEccentricityProcessingBlock>(
                "Mpc4g2SilShaftEccentricityProcessingBlock",
                new IPropertyDefinition<Mpc4g2SilShaftEccentricityProcessingBlock>[]
                    {
                        new ObjectDefinition<Mpc4g2SilShaftEccentricityProcessingBlock, Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection >("Protection", c => c.Protection, (c, v) => c.Protection = v, true)
                    },
                (id) => new Mpc4g2SilShaftEccentricityProcessingBlock(id),
                Mpc4g2ShaftEccentricityProcessingBlock.PersistanceDefinition);
        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
             get { return PersistanceDefinition; }
        }
        
        public Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection Protection
        {
            // Uses the same "Protection" key as the setter below and the ObjectDefinition entry
            // above, so all three must change together.
            get { return GetValue<Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection>("Protection"); }
            private set { SetValue(value, "Protection"); }
        }
 

        /// <summary>
        /// Only this constructor creates a protection section; the Guid constructor used by the
        /// factory leaves it to the stored data.
        /// </summary>
        public Mpc4g2SilShaftEccentricityProcessingBlock()
        {
            Protection = new Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection();
        }
        
        public Mpc4g2SilShaftEccentricityProcessingBlock(Guid id)
            : base(id)
        {
        }

        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // The as cast gives null both for a null argument and for any other section type. Both
            // cases throw ArgumentException and leave Protection unchanged.
            var typedSection = protectionSection as Mpc4g2SilShaftEccentricityProcessingBlockProtectionSection;
            if (typedSection == null)
            {
                throw new ArgumentException("Invalid protection section type");
            }
            Protection = typedSection;
        }
        
        public override bool IsInvolvedInDevice(params ch.AlraBex.Lantaria.DeviceType[] devices)
        {
            return new List<ch.AlraBex.Lantaria.DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
    } 
}
