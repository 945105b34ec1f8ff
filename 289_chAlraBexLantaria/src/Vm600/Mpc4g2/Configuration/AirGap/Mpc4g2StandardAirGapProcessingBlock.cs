/*
 * Describes the standard-device variant of the Mpc4g2 air-gap processing block, which holds one
 * protection section and one monitoring section as values stored by name through GetValue and
 * SetValue. A static persistence definition maps both sections to their stored names. It rebuilds
 * a block from its Guid and chains to the base block's definition. The device check matches only
 * the standard device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.AirGap
{
    [LocalizedDisplayName(typeof(ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks), "AirGapProcessingBlock_Name")]
    public class Mpc4g2StandardAirGapProcessingBlock :
        Mpc4g2AirGapProcessingBlock
    {
        #region Properties

        /// <summary>
        /// The setter is private, so outside code replaces this section through
        /// SetProtectionSection, which checks its type; the persistence setter lambda below sits
        /// inside the class and can use it directly.
        /// </summary>
        public Mpc4g2StandardAirGapProcessingBlockProtectionSection Protection
        {
            get { return GetValue<Mpc4g2StandardAirGapProcessingBlockProtectionSection>("Protection"); }
            private set { SetValue(value, "Protection"); }
        }

        /// <summary>
        /// Unlike Protection, this setter is public and accepts any value; neither constructor
        /// assigns it.
        /// </summary>
        public Mpc4g2StandardAirGapProcessingBlockMonitoringSection Monitoring
        {
            get { return GetValue<Mpc4g2StandardAirGapProcessingBlockMonitoringSection>("Monitoring"); }
            set { SetValue(value, "Monitoring"); }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Only this constructor creates a fresh protection section; a block built from an id gets
        /// its sections through the persistence definition's setters.
        /// </summary>
        public Mpc4g2StandardAirGapProcessingBlock()
        {
            Protection = new Mpc4g2StandardAirGapProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Called by the factory lambda in PersistanceDefinition with a stored id.
        /// </summary>
        public Mpc4g2StandardAirGapProcessingBlock(Guid id)
            : base(id)
        {
        }
        #endregion

        #region IDistributedObject members
        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // The 'as' cast yields null both for a null argument and for a section of another
            // type, so both end in the exception below.
            Mpc4g2StandardAirGapProcessingBlockProtectionSection protectionSectionTyped = protectionSection as
                Mpc4g2StandardAirGapProcessingBlockProtectionSection;

            if (protectionSectionTyped == null)
            {
                throw new ArgumentException("Protection section is invalid !");
            }
            else
            {
                this.Protection = protectionSectionTyped;
            }
        }
        #endregion

        #region IConfigurationElement members

        /// <summary>
        /// Copies the params array into a list and returns true only if the standard device type is
        /// among the arguments; calling it with no arguments gives an empty array and false.
        /// </summary>
        public override Boolean IsInvolvedInDevice(params DeviceType[] devices)
        {
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
        #endregion

        #region IElement Members
        /// <summary>
        /// Every instance shares this one definition through ElementDefinition; the last argument
        /// chains in the air-gap base block's definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardAirGapProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2StandardAirGapProcessingBlock>("Mpc4g2StandardAirGapProcessingBlock",
                new IPropertyDefinition<Mpc4g2StandardAirGapProcessingBlock>[] {
                new ObjectDefinition<Mpc4g2StandardAirGapProcessingBlock, Mpc4g2StandardAirGapProcessingBlockProtectionSection>("Protection",
                    processingBlock => processingBlock.Protection,
                    (processingBlock, protection) => processingBlock.Protection = protection,
                    notBrowsable: true),
                new ObjectDefinition<Mpc4g2StandardAirGapProcessingBlock, Mpc4g2StandardAirGapProcessingBlockMonitoringSection>("Monitoring",
                    processingBlock => processingBlock.Monitoring,
                    (processingBlock, monitoring) => processingBlock.Monitoring = monitoring,
                    notBrowsable: true),
                },
                id => new Mpc4g2StandardAirGapProcessingBlock(id),
                Mpc4g2AirGapProcessingBlock.PersistanceDefinition);

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition
        {
            get
            {
                return Mpc4g2StandardAirGapProcessingBlock.PersistanceDefinition;
            }
        }
        #endregion
    }
}
