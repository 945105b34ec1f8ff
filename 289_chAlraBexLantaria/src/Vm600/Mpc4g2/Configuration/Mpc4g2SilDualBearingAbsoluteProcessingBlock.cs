using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    /// <summary>
    /// Describes a dual bearing absolute processing block on the Mpc4g2Sil.
    /// </summary>
    [LocalizedDisplayName(typeof(ProcessingBlocks), "DualBearingAbsoluteProcessingBlock_Name")]
    public class Mpc4g2SilDualBearingAbsoluteProcessingBlock : Mpc4g2DualBearingAbsoluteProcessingBlock
    {
        #region Public Properties

        #region Public Properties - Persistance

        /// <summary>
        /// The definitions to use to persist the current configurable object.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilDualBearingAbsoluteProcessingBlock> PersistanceDefinition;

        /// <inheritdoc />
        /// <seealso cref="P:ch.AlraBex.Lantaria.Persistance.Definitions.IConfigurable.ElementDefinition" />
        public override IElementDefinition ElementDefinition
        {
            // Returns the Sil definition so this block and its two sections persist as Sil types.
            get
            {
                return PersistanceDefinition;
            }
        }

        #endregion Public Properties - Persistance

        /// <summary>
        /// Gets the <see cref="Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection">protection section</see>.
        /// </summary>
        /// <value>Always <c>null</c> on a standard configuration type.</value>
        public Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection Protection
        {
            // Reads the section stored under the inherited ProtectionObjectName slot, typed as the
            // Sil protection section.
            get { return GetValue<Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection>(ProtectionObjectName); }
            // The setter is private. Outside code must go through SetProtectionSection, which
            // rejects other section types.
            private set
            {
                SetValue(value, ProtectionObjectName);
            }
        }

        /// <summary>
        /// Gets the <see cref="Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection">monitoring section</see>.
        /// </summary>
        /// <value>Always <c>null</c> on a standard configuration type.</value>
        public Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection Monitoring
        {
            // Reads the section stored under the inherited MonitoringObjectName slot, typed as the
            // Sil monitoring section.
            get { return GetValue<Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection>(MonitoringObjectName); }
            // The setter is public and does no type or null check, unlike the protection path.
            set
            {
                SetValue(value, MonitoringObjectName);
            }
        }

        #endregion Public Properties

        #region Construction and Initialization

        /// <summary>
        /// Unlike the other Sil types here, this one registers its own two child objects. The
        /// persistence layer uses these getter and setter pairs to save and restore the Sil
        /// protection and monitoring sections.
        /// </summary>
        static Mpc4g2SilDualBearingAbsoluteProcessingBlock()
        {
            var objects = new IPropertyDefinition<Mpc4g2SilDualBearingAbsoluteProcessingBlock>[] {
            new ObjectDefinition<Mpc4g2SilDualBearingAbsoluteProcessingBlock, Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection>
               ("ch.AlraBex.Lantaria.Vm600.Mpc4g2.DualBearingAbsoluteProcessingBlock.Protection", processingBlock => processingBlock.Protection, (processingBlock, protection) => processingBlock.Protection = protection, true),
            new ObjectDefinition<Mpc4g2SilDualBearingAbsoluteProcessingBlock, Mpc4g2SilDualBearingAbsoluteProcessingBlockMonitoringSection>
               ("ch.AlraBex.Lantaria.Vm600.Mpc4g2.DualBearingAbsoluteProcessingBlock.Monitoring", processingBlock => processingBlock.Monitoring, (processingBlock, monitoring) => processingBlock.Monitoring = monitoring, true),
            };

            // The key string identifies stored data for this type, and the inherited definition
            // passed as the last argument covers the base values. The factory lambda uses the Guid
            // constructor, which sets neither section.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDualBearingAbsoluteProcessingBlock>("ch.AlraBex.Lantaria.Vm600.Mpc4g2.DualBearingAbsoluteProcessingBlock.Definition", objects, id => new Mpc4g2SilDualBearingAbsoluteProcessingBlock(id),
                                                                                                                Mpc4g2DualBearingAbsoluteProcessingBlock.PersistanceDefinition);
        }

        /// <summary>
        /// Initializes a default <see cref="Mpc4g2SilDualBearingAbsoluteProcessingBlock" />.
        /// </summary>
        /// <param name="sensorFamily">The sensor family to use.</param>
        public Mpc4g2SilDualBearingAbsoluteProcessingBlock(SensorFamily sensorFamily) : base(sensorFamily)
        {
            // Only the protection section is created here. Monitoring stays at whatever the base
            // and GetValue give until something assigns it.
            Protection = new Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilDualBearingAbsoluteProcessingBlock" /> class.
        /// </summary>
        /// <param name="id">The ID of the current <see cref="Mpc4g2SilDualBearingAbsoluteProcessingBlock">processing block</see>.
        /// </param>
        public Mpc4g2SilDualBearingAbsoluteProcessingBlock(Guid id) : base(id)
        {
        }

        #endregion Construction and Initialization

        #region Public Methods

        #region Public Methods - Base class implementation

        /// <summary>
        /// Sets the protection section to the specified object.
        /// </summary>
        /// <param name="protectionSection">The protection section to set. Should be a configuration type of the specialized processing block.</param>
        /// <exception cref="System.ArgumentException">The argument is not a valid protection configuration section for this type of processing block.</exception>
        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // The "as" cast turns both a null argument and a section of another type into null, so
            // both are rejected below.
            var protection = protectionSection as Mpc4g2SilDualBearingAbsoluteProcessingBlockProtectionSection;
            if (protection == null)
            {
                // The throw comes before the assignment, so a rejected argument leaves the current
                // section unchanged.
                throw new ArgumentException("The argument is not a valid protection configuration section for this type of processing block.");
            }
            Protection = protection;
        }

        /// <summary>
        /// Indicates whether this configurable object is involved in a particular set of LANTARIA devices, using array params.
        /// </summary>
        /// <param name="devices">The devices that we want to test for involvement. Can be single or multiple devices.</param>
        /// <returns>
        /// <c>true</c> if this configurable object is involved in one of the <paramref name="devices">specified devices</paramref>; otherwise <c>false</c>.
        /// </returns>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Copies the devices into a list for Contains. An empty array gives false, a null one
            // throws, and only the Sil device type matches.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion Public Methods - Base class implementation

        #endregion Public Methods
    }
}
