/*
 * Defines the delta quasi static pressure processing block for the standard Mpc4g2 device. Unlike
 * the bearing and combustion dynamics blocks, it holds only a protection section, and its
 * new-block constructor takes no sensor family. The protection section lives in the inherited
 * value store under its property name. It is created fresh for a new block, or restored through
 * the persistence definition when the block is built from an id. SetProtectionSection accepts only
 * the matching standard section type.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DeltaQuasiStaticPressure
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), "DeltaQuasiStaticPressureProcessingBlock_Name")]
    public class Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock : Mpc4g2DeltaQuasiStaticPressureProcessingBlock
    {
        /// <summary>
        /// Only Protection is persisted at this level. The factory builds an instance from an id,
        /// and the base definition passed last covers inherited properties.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock>
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock>(
            nameof(Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock),
                new IPropertyDefinition<Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock>[]
                {
                    new ObjectDefinition<Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock, Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection>(
                        nameof(Protection), processingBlock => processingBlock.Protection,
                        (processingBlock, protection) => processingBlock.Protection = protection, true)
                },
                id => new Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock(id), Mpc4g2DeltaQuasiStaticPressureProcessingBlock.PersistanceDefinition
        );

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection Protection
        {
            // Getter, setter and persisted name all use the string from nameof(Protection).
            get => GetValue<Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection>(nameof(Protection));
            private set => SetValue(value, nameof(Protection));
        }

        /// <summary>
        /// No base constructor is named, so the base parameterless constructor runs before the
        /// protection section is attached.
        /// </summary>
        public Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock()
        {
            Protection = new Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Used by the persistence factory; the protection section arrives afterwards through the
        /// definition's setter lambda.
        /// </summary>
        public Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlock(Guid id) : base(id)
        {
        }

        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // Both a null argument and a section of another type become null after the cast and
            // lead to the ArgumentException below.
            var standardProtectionSection = protectionSection as Mpc4g2StandardDeltaQuasiStaticPressureProcessingBlockProtectionSection;

            if (standardProtectionSection == null)
            {
                throw new ArgumentException("Invalid type");
            }

            Protection = standardProtectionSection;
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // The array is copied to a list and searched for the standard Mpc4g2 device type, so
            // an empty array returns false and a null array throws ArgumentNullException.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
    }

}
