/*
 * Gives the Mpc4g2 standard device type its own eccentricity processing block that holds a
 * protection section of the standard type. The static persistence definition lists that section as
 * the one persisted property "Protection". Its getter and setter lambdas are the only outside
 * route, besides SetProtectionSection, to the private Protection setter. New blocks create their
 * section in the parameterless constructor. Blocks built by the factory through the Guid
 * constructor get their section only if something assigns it afterwards. Device filtering accepts
 * only the standard device type.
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

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftEccentricity
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), "ShaftEccentricityProcessingBlock_Name")]
    public class Mpc4g2StandardShaftEccentricityProcessingBlock : Mpc4g2ShaftEccentricityProcessingBlock
    {
        #region - - - - - - Properties - - - - - -
        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Stored through the GetValue/SetValue pair rather than a field. The private setter limits
        /// assignment to this class, including the persistence lambda and SetProtectionSection.
        /// </summary>
        public Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection Protection
        {
            get { return GetValue<Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection>(); }
            private set { SetValue(value); }
        }
        #endregion - - Properties - -

        #region - - - - - - Static definition - - - - - -

        public static readonly PersistedElementDefinition<Mpc4g2StandardShaftEccentricityProcessingBlock> PersistanceDefinition;

        #region - - static initialization - -
        static Mpc4g2StandardShaftEccentricityProcessingBlock()
        {
            // Registers "Protection" with typed getter and setter lambdas. The setter lambda
            // compiles against the private setter because it is declared inside this class.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardShaftEccentricityProcessingBlock>("Mpc4g2ShaftEccentricityProcessingBlock", (new IPropertyDefinition<Mpc4g2StandardShaftEccentricityProcessingBlock>[] { 
                new ObjectDefinition<Mpc4g2StandardShaftEccentricityProcessingBlock, Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection>("Protection", p => p.Protection, (p, protection) => p.Protection = protection , true)}
            ), id => new Mpc4g2StandardShaftEccentricityProcessingBlock(id), Mpc4g2ShaftEccentricityProcessingBlock.PersistanceDefinition);
        }
        #endregion - - - static initialization - - -

        #endregion - - - - - - Static definition - - - - - -

        #region - - - - - - Constructor - - - - - -

        public Mpc4g2StandardShaftEccentricityProcessingBlock()
            : base()
        {
            // The Guid constructor skips this, so an id-built block relies on the persisted
            // "Protection" value being assigned.
            Protection = new Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection();
        }

        public Mpc4g2StandardShaftEccentricityProcessingBlock(Guid id)
            : base(id)
        {
        }
        #endregion - - Constructor - -

        #region - - - - - - Methods - - - - - -

        /// <summary>
        /// Narrows the interface argument to the standard section type before storing it. The block
        /// therefore never holds a section of another kind.
        /// </summary>
        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // The "as" cast yields null both for a null argument and for any other section
            // implementation. Both cases end in the ArgumentException below, and Protection stays
            // unchanged.
            Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection section = protectionSection as Mpc4g2StandardShaftEccentricityProcessingBlockProtectionSection;
            if (section == null)
            {
                throw new ArgumentException("protectionSection is not a Standard Protection Section");
            }
            Protection = section;
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // The arguments are copied into a list and checked with default equality; no arguments
            // give false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
        #endregion - - - Methods - - -
    }
}
