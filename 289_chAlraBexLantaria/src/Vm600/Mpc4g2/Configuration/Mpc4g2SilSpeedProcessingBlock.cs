using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Localization = ch.AlraBex.Lantaria.Localization;
using ProcessingBlocksLocalization = ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    /// <summary>
    /// Represent a SIL processing block tachometer (VLS processing block with the possibility to use external speed sensor). 
    /// </summary>
    [LocalizedDisplayName(typeof(ProcessingBlocksLocalization), nameof(ProcessingBlocksLocalization.SpeedProcessingBlock_Name))]
    public class Mpc4g2SilSpeedProcessingBlock : Mpc4g2SpeedProcessingBlock
    {
        #region Fields

        /// <summary>
        /// Persisted element definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SilSpeedProcessingBlock>
            PersistanceDefinition =
                new PersistedElementDefinition<Mpc4g2SilSpeedProcessingBlock>(nameof(Mpc4g2SilSpeedProcessingBlock),
                    () => new IPropertyDefinition<Mpc4g2SilSpeedProcessingBlock>[]
                    {
                        new ObjectDefinition<Mpc4g2SilSpeedProcessingBlock, Mpc4g2SilSpeedProcessingBlockProtectionSection>(
                        nameof(Protection),
                        processingBlock => processingBlock.Protection,
                        (processingBlock, protection) => processingBlock.Protection = protection,
                        true)
                    },
                    Factory: id => new Mpc4g2SilSpeedProcessingBlock(id),
                    ParentPersistedElementDefinition: Mpc4g2SpeedProcessingBlock.PersistanceDefinition);

        /// <summary>
        /// Descriptor for the SIL processing block tachometer.
        /// </summary>
        public new static SingleChannelProcessingBlockDescriptor Descriptor = new SingleChannelProcessingBlockDescriptor(
            ProcessingBlocksLocalization.SpeedProcessingBlock_Name,
            ProcessingBlockFamilies.Tachometer,
            new Uri("LantariaMainStation2;component/Resources/Vm600/Mpc4g2SpeedProcessingBlock.png"),
            ch.AlraBex.Lantaria.Common.Configuration.SignalCoupling.Dc,
            Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SpeedProcessingBlock,
            true);

        /// <summary>
        /// Gets the processing block descriptor.
        /// </summary>
        /// <value>The processing block descriptor.</value>
        public override ProcessingBlockDescriptor ProcessingBlockDescriptor
        {
            // This returns the SIL descriptor, which hides the base static Descriptor, so callers
            // that go through the base property still see the SIL descriptor.
            get { return Descriptor; }
        }

        /// <summary>
        /// Gets Image to use when displaying processing block (optional video/image resource).
        /// </summary>
        /// <value>Processing Block Image Uri.</value>
        public override Uri Image { get; } = Descriptor.Image;

        /// <summary>
        /// Gets Coupling of the processing block or the channel it belongs to (use SignalCoupling.Unknown as default value).
        /// </summary>
        /// <value>Signal Coupling.</value>
        public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

        #endregion Fields

        #region Public Properties

        /// <summary>
        /// Gets the ElementDefinition.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            // The SIL definition lists Protection as an SIL protection object, so a persisted
            // block reloads with the SIL section type.
            get { return PersistanceDefinition; }
        }

        /// <summary>
        /// Gets the protection withing the <see cref="Mpc4g2SilSpeedProcessingBlock"/>.
        /// </summary>
        public new Mpc4g2SilSpeedProcessingBlockProtectionSection Protection
        {
            // Protection is read and written under the same name the persistence definition uses,
            // so the typed getter and the persisted value stay in step.
            get { return GetValue<Mpc4g2SilSpeedProcessingBlockProtectionSection>(nameof(Protection)); }
            // The setter is private, so outside code can only replace the section through
            // SetProtectionSection, which enforces the SIL type.
            private set { SetValue(value, nameof(Protection)); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilSpeedProcessingBlock"/> class with random Id.
        /// </summary>
        public Mpc4g2SilSpeedProcessingBlock()
        {
            // Only a freshly created block gets a default SIL section. The Guid constructor leaves
            // Protection unset, and it is filled through the Protection property definition when
            // the block is loaded.
            Protection = new Mpc4g2SilSpeedProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Mpc4g2SilSpeedProcessingBlock"/> with  a specific
        /// Guid.
        /// </summary>
        /// <param name="id">The Guid of the <see cref="Mpc4g2SilSpeedProcessingBlock"/>.</param>
        public Mpc4g2SilSpeedProcessingBlock(Guid id)
            : base(id)
        {
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Sets the protection section.
        /// </summary>
        /// <param name="protectionSection">The protection section.</param>
        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // The type check with 'as' gives null both for a section of another type and for a
            // null argument.
            var silProtection = protectionSection as Mpc4g2SilSpeedProcessingBlockProtectionSection;

            // A null or non-SIL section is refused before anything is changed, so the block keeps
            // its current section.
            if (silProtection is null)
            {
                // The base section type must never be stored here, because the Protection getter
                // reads the value as the SIL type.
                throw new ArgumentException($"Expected {nameof(Mpc4g2SilSpeedProcessingBlockProtectionSection)}");
            }

            // Assigning the property stores the section under the persisted Protection name.
            Protection = silProtection;
        }
        #endregion Methods

        #region IConfigurationNode Members

        /// <summary>
        /// Gets value indicating whether node is involved in the device.
        /// </summary>
        /// <param name="devices">The devices.</param>
        /// <returns><c>true</c> in case of success; otherwise <c>false</c>.</returns>
        /// <seealso cref="IConfigurationNode.IsInvolvedInDevice(DeviceType[])"/>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // The block belongs only to the SIL device type. An empty devices list returns false.
            return devices.Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }

        #endregion
    }
}
