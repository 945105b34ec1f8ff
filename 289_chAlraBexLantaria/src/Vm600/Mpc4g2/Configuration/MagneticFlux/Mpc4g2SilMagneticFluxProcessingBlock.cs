/*
 * Defines the Sil variant of the MPC4G2 magnetic flux processing block and its monitoring section.
 * Each type has its own persistence definition, which is handed the base class's definition and
 * builds instances through the Guid constructor. The block keeps a protection section and a
 * monitoring section as persisted child objects. A newly built block creates its protection
 * section itself, while a block rebuilt from an id is left for the registered setters to fill.
 * Both types report involvement only for the Sil device type.
 */
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Linq;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux
{
    /// <summary>
    /// The display name comes from this key in the ProcessingBlocks localization package.
    /// </summary>
    [LocalizedDisplayName(typeof(ProcessingBlocks), "DynamicCustomProcessingBlock_Name")]
    public class Mpc4g2SilMagneticFluxProcessingBlock : Mpc4g2MagneticFluxProcessingBlock
    {
        #region Persistence

        /// <summary>
        /// The `new` field hides the base class's definition. It registers Protection and
        /// Monitoring as object properties read and written through these lambdas, and the
        /// Protection setter lambda can reach the private setter because it sits inside the class.
        /// The Guid constructor serves as the factory, and the base definition is passed as the
        /// last argument.
        /// </summary>
        public new static readonly PersistedElementDefinition<Mpc4g2SilMagneticFluxProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilMagneticFluxProcessingBlock>(
            nameof(Mpc4g2SilMagneticFluxProcessingBlock),
            new IPropertyDefinition<Mpc4g2SilMagneticFluxProcessingBlock>[]
            {
                new ObjectDefinition<Mpc4g2SilMagneticFluxProcessingBlock, Mpc4g2SilMagneticFluxProcessingBlockProtectionSection>(nameof(Protection), processingBlock => processingBlock.Protection, (processingBlock, protection) => processingBlock.Protection = protection, true),
                new ObjectDefinition<Mpc4g2SilMagneticFluxProcessingBlock, Mpc4g2SilMagneticFluxProcessingBlockMonitoringSection>(nameof(Monitoring), processingBlock => processingBlock.Monitoring, (processingBlock, monitoring) => processingBlock.Monitoring = monitoring, true),
            },
            (id) => new Mpc4g2SilMagneticFluxProcessingBlock(id),
            Mpc4g2MagneticFluxProcessingBlock.PersistanceDefinition
        );

        /// <summary>
        /// Returns this class's definition rather than the hidden base field, so anything working
        /// through ElementDefinition sees the Sil property list and factory.
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion Persistence

        /// <summary>
        /// Gets the protection settings.
        /// </summary>
        /// <value>
        /// The protection settings.
        /// </value>
        public Mpc4g2SilMagneticFluxProcessingBlockProtectionSection Protection { get => GetValue<Mpc4g2SilMagneticFluxProcessingBlockProtectionSection>(nameof(Protection)); private set => SetValue(value, nameof(Protection)); }

        /// <summary>
        /// Gets the monitoring settings.
        /// </summary>
        /// <value>
        /// The monitoring settings.
        /// </value>
        public Mpc4g2SilMagneticFluxProcessingBlockMonitoringSection Monitoring { get => GetValue<Mpc4g2SilMagneticFluxProcessingBlockMonitoringSection>(nameof(Monitoring)); set => SetValue(value, nameof(Monitoring)); }

        /// <summary>
        /// Constructor for just created instances
        /// </summary>
        public Mpc4g2SilMagneticFluxProcessingBlock()
        {
            // Only Protection is assigned here; this constructor does not set Monitoring.
            Protection = new Mpc4g2SilMagneticFluxProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Constructor for instances generated with persistence
        /// </summary>
        public Mpc4g2SilMagneticFluxProcessingBlock(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Replaces the protection section through the general interface, but it accepts only the
        /// Sil magnetic flux section type or a subtype of it.
        /// </summary>
        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // A null argument also fails this type pattern, so null raises the same
            // ArgumentException instead of clearing Protection.
            if (!(protectionSection is Mpc4g2SilMagneticFluxProcessingBlockProtectionSection specificProtection))
            {
                throw new ArgumentException("Invalid protection type!");
            }

            Protection = specificProtection;
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Copies the params array into a list just to call Contains with DeviceType's default
            // equality. A call with no arguments returns false, and an explicit null array makes
            // the List constructor throw ArgumentNullException.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
    }

    /// <summary>
    /// The monitoring section is labelled with the MonitoringSection key from the common Base
    /// localization package.
    /// </summary>
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), "MonitoringSection")]
    public class Mpc4g2SilMagneticFluxProcessingBlockMonitoringSection : Mpc4g2MagneticFluxProcessingBlockMonitoringSection
    {
        #region Persistence

        /// <summary>
        /// Declares no properties of its own, so this definition contributes only its type name,
        /// the Guid factory and the chained base definition.
        /// </summary>
        public new static readonly PersistedElementDefinition<Mpc4g2SilMagneticFluxProcessingBlockMonitoringSection> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilMagneticFluxProcessingBlockMonitoringSection>(
            nameof(Mpc4g2SilMagneticFluxProcessingBlockMonitoringSection),
            new IPropertyDefinition<Mpc4g2SilMagneticFluxProcessingBlockMonitoringSection>[] { },
            (id) => new Mpc4g2SilMagneticFluxProcessingBlockMonitoringSection(id),
            Mpc4g2MagneticFluxProcessingBlockMonitoringSection.PersistanceDefinition
        );

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion Persistence

        /// <summary>
        /// Constructor for just created instances
        /// </summary>
        public Mpc4g2SilMagneticFluxProcessingBlockMonitoringSection()
        {
        }

        /// <summary>
        /// Constructor for instances generated with persistence
        /// </summary>
        public Mpc4g2SilMagneticFluxProcessingBlockMonitoringSection(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Uses the same Sil test as the block, so for any device list the block and its
            // monitoring section give the same answer.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
    }
}
