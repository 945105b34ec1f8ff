/*
 * Defines the standard-device variant of the dynamic custom processing block, which holds a
 * protection section and a monitoring section stored by string key through GetValue and SetValue.
 * The static constructor builds the persisted element definition, listing both sections under the
 * same keys the properties use. That definition's factory calls the Guid constructor, which sets
 * no section itself. The parameterless constructor instead creates a fresh protection section.
 * Device membership is true only when the given device list contains the standard device type.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Linq;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DynamicCustom
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), "DynamicCustomProcessingBlock_Name")]
    public class Mpc4g2StandardDynamicCustomProcessingBlock : Mpc4g2DynamicCustomProcessingBlock
    {
        /// <summary>
        /// Assigned once by the static constructor and shared by every instance through
        /// ElementDefinition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardDynamicCustomProcessingBlock> PersistanceDefinition;

        /// <summary>
        /// Persistance definition base on the base class.
        /// </summary>
        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }


        /// <summary>
        /// The definition of the Protection object.
        /// </summary>
        public Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection Protection
        {
            // The key "ProtectionSection1" must match the one given to the property definition in
            // the static constructor, or the stored and persisted values would not line up.
            get { return GetValue<Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection>("ProtectionSection1"); }
            private set { SetValue(value, "ProtectionSection1"); }
        }


        /// <summary>
        /// The definition of the Monitoring object.
        /// </summary>
        public Mpc4g2StandardDynamicCustomProcessingBlockMonitoringSection Monitoring
        {
            get
            {
                // The key "MonitoringSection2" is likewise shared with the persisted property
                // definition below.
                return GetValue<Mpc4g2StandardDynamicCustomProcessingBlockMonitoringSection>("MonitoringSection2");
            }
            set
            {
                SetValue(value, "MonitoringSection2");
            }
        }

        /// <summary>
        /// default constructor
        /// </summary>
        public Mpc4g2StandardDynamicCustomProcessingBlock()
        {
            // Only Protection is created here; Monitoring is not set by this constructor.
            Protection = new Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection();
        }

        /// <summary>
        /// specific constructor
        /// </summary>
        public Mpc4g2StandardDynamicCustomProcessingBlock(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Sets the given protection section.
        /// </summary>
        /// <param name="protectionSection">The protection section to set.</param>
        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // The as cast yields null both for a null argument and for any other section type, so
            // both cases end in the ArgumentException below.
            var protection = protectionSection as Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection;

            if (protection == null)
            {
                throw new ArgumentException("Protection section type mismatch");
            }

            Protection = protection;
        }

        /// <summary>
        /// indicates whether the element blongs the specified devices or not.
        /// </summary>
        /// <param name="devices">The devices to be chacked</param>
        /// <returns>true if the element is found, otherwise false.</returns>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // An empty device list returns false, and passing an explicit null array makes the
            // List constructor throw ArgumentNullException.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

        /// <summary>
        /// static constructor
        /// </summary>
        static Mpc4g2StandardDynamicCustomProcessingBlock()
        {
            // Each definition pairs a section key with getter and setter lambdas over the matching
            // property, and true is passed for both sections.
            var propertyDefinitions = new IPropertyDefinition<Mpc4g2StandardDynamicCustomProcessingBlock>[]
            {
                new ObjectDefinition<Mpc4g2StandardDynamicCustomProcessingBlock, Mpc4g2StandardDynamicCustomProcessingBlockProtectionSection>(
                    "ProtectionSection1",
                    processingBlock => processingBlock.Protection,
                    (processingBlock, protection) => processingBlock.Protection = protection,
                    true),
                new ObjectDefinition<Mpc4g2StandardDynamicCustomProcessingBlock, Mpc4g2StandardDynamicCustomProcessingBlockMonitoringSection>(
                    "MonitoringSection2",
                    processingBlock => processingBlock.Monitoring,
                    (processingBlock, monitoring) => processingBlock.Monitoring = monitoring,
                    true)
            };

            // The factory uses the Guid constructor, so blocks it creates do not receive the
            // protection section that the parameterless constructor makes. The base class's own
            // definition is passed alongside.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDynamicCustomProcessingBlock>(
                "Mpc4g2StandardDynamicCustomProcessingBlock",
                propertyDefinitions,
                id => new Mpc4g2StandardDynamicCustomProcessingBlock(id),
                Mpc4g2DynamicCustomProcessingBlock.PersistanceDefinition,
                null);
        }
    }
}
