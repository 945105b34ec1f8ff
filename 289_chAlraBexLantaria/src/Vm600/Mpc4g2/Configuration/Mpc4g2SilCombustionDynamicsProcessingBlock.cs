/*
 * Defines the SIL variant of the combustion dynamics processing block, whose protection and
 * monitoring child sections are the SIL section types. Its static persistence definition registers
 * both children as object properties with a getter and a setter each, chains to the parent block's
 * definition, and supplies a Guid factory. The Protection setter is private, so after construction
 * the protection section can only be replaced through SetProtectionSection, which rejects any
 * other section type. Device involvement is answered for the SIL device type alone.
 */
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    using System;
    using System.Collections.Generic;
    using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
    using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.Standard.Vm600;

    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.ProcessingBlocks), "CombustionDynamics_Name")]
    public class Mpc4g2SilCombustionDynamicsProcessingBlock : Mpc4g2CombustionDynamicsProcessingBlock
    {
        #region Persistance

        public new static readonly PersistedElementDefinition<Mpc4g2SilCombustionDynamicsProcessingBlock> PersistanceDefinition;

        static Mpc4g2SilCombustionDynamicsProcessingBlock()
        {
            const string NAME = "Combustion_Dynamics";

            // Each entry maps a child section to its provider section name and to the getter and
            // setter used for it. The setter lambdas can reach the private Protection setter
            // because they are declared inside this class.
            var properties = new IPropertyDefinition<Mpc4g2SilCombustionDynamicsProcessingBlock>[]
                             {
                                 new ObjectDefinition<Mpc4g2SilCombustionDynamicsProcessingBlock, Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection>(Mpc4g2SilModuleProvider.PROCESSING_BLOCK_PROTECTION_SECTION_NAME,
                                                                     pb => pb.Protection,
                                                                     (pb, s) => pb.Protection = s,
                                                                     true),
                                 new ObjectDefinition<Mpc4g2SilCombustionDynamicsProcessingBlock, Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSection>(Mpc4g2SilModuleProvider.PROCESSING_BLOCK_MONITORING_SECTION_NAME,
                                                                     pb => pb.Monitoring,
                                                                     (pb, s) => pb.Monitoring = s,
                                                                     true)
                             };

            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilCombustionDynamicsProcessingBlock>(NAME, properties, id => new Mpc4g2SilCombustionDynamicsProcessingBlock(id), Mpc4g2CombustionDynamicsProcessingBlock.PersistanceDefinition);
        }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        #endregion

        #region properties

        /// <summary>
        /// Hides the parent's Protection with the SIL type, so code holding a parent-typed
        /// reference reads the parent property instead. The value is stored and read through
        /// SetValue and GetValue under the name Protection.
        /// </summary>
        public new Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection Protection
        {
            get
            {
                return this.GetValue<Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection>(nameof(Protection));
            }

            private set
            {
                this.SetValue(value, nameof(Protection));
            }
        }

        /// <summary>
        /// Also hides the parent's Monitoring, but unlike Protection its setter is public, and the
        /// SIL parameter type is its only check.
        /// </summary>
        public new Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSection Monitoring
        {
            get
            {
                return this.GetValue<Mpc4g2SilCombustionDynamicsProcessingBlockMonitoringSection>(nameof(Monitoring));
            }

            set
            {
                this.SetValue(value, nameof(Monitoring));
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Assigns a fresh SIL protection section after the parent constructor has run with the
        /// sensor family; Monitoring is not assigned here.
        /// </summary>
        public Mpc4g2SilCombustionDynamicsProcessingBlock(SensorFamily sensorFamily)
            : base(sensorFamily)
        {
            this.Protection = new Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Called by the factory lambda in the static constructor; it creates no child sections
        /// itself.
        /// </summary>
        public Mpc4g2SilCombustionDynamicsProcessingBlock(Guid id)
            : base(id)
        {
        }

        #endregion

        #region public and internal methods

        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // The as-cast yields null both for a null argument and for a section of another type,
            // so both cases end in the ArgumentException below.
            Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection newProtectionSection = protectionSection as Mpc4g2SilCombustionDynamicsProcessingBlockProtectionSection;

            if (newProtectionSection == null)
            {
                throw new ArgumentException("Incorrect Mpc4g2 protection configuration section type used in SetProtectionSection method");
            }

            this.Protection = newProtectionSection;
        }

        /// <summary>
        /// Same test as in the sections: an empty array gives false, and a null array throws from
        /// the List constructor.
        /// </summary>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            var devs = new List<DeviceType>(devices);
            return devs.Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion
    }
}
