using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Linq;
using Base = ch.AlraBex.Lantaria.Localization.Packages.Common.Base;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.QuasiStaticPressure
{
    /// <summary>
    /// Standard-device variant of the quasi-static pressure block. It adds no persisted properties
    /// of its own and differs from its base only in its protection section type and device
    /// membership.
    /// </summary>
    [LocalizedDisplayName(typeof(ProcessingBlocks), "QuasiStaticPressureProcessingBlock_Name")]
    public class Mpc4g2StandardQuasiStaticPressureProcessingBlock : Mpc4g2QuasiStaticPressureProcessingBlock
    {
        /// <summary>
        /// Built once in the static constructor and shared by every instance. ElementDefinition
        /// returns it so that saving and loading use this exact type.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardQuasiStaticPressureProcessingBlock> PersistanceDefinition;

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
        /// default constructor
        /// </summary>
        public Mpc4g2StandardQuasiStaticPressureProcessingBlock()
        {
            // Only a block built this way gets a fresh protection section. The Guid constructor
            // leaves Protection to whatever the base constructor and loading supply.
            Protection = new Mpc4g2StandardQuasiStaticPressureProcessingBlockProtectionSection();
        }

        /// <summary>
        /// specific constructor
        /// </summary>
        public Mpc4g2StandardQuasiStaticPressureProcessingBlock(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// indicates whether the element blongs the specified devices or not.
        /// </summary>
        /// <param name="devices">The devices to be chacked</param>
        /// <returns>true if the element is found, otherwise false.</returns>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Copies the params array into a list just to test membership. An empty call returns
            // false, duplicates make no difference, and a null array makes the List constructor
            // throw ArgumentNullException.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

        /// <summary>
        /// static constructor
        /// </summary>
        static Mpc4g2StandardQuasiStaticPressureProcessingBlock()
        {
            // The name string identifies this type in persisted data, so renaming it affects
            // reading anything already saved under the old name. The empty property array means
            // every saved value comes through the base definition passed as parent.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardQuasiStaticPressureProcessingBlock>(
                "Mpc4g2StandardQuasiStaticPressureProcessingBlock",
                new IPropertyDefinition<Mpc4g2StandardQuasiStaticPressureProcessingBlock>[0],
                id => new Mpc4g2StandardQuasiStaticPressureProcessingBlock(id),
                Mpc4g2QuasiStaticPressureProcessingBlock.PersistanceDefinition,
                null);
        }
    }

    /// <summary>
    /// Protection section paired with the standard quasi-static pressure block. It only narrows the
    /// device type and persistence identity of its base.
    /// </summary>
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2StandardQuasiStaticPressureProcessingBlockProtectionSection : Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection
    {
        public static readonly PersistedElementDefinition<Mpc4g2StandardQuasiStaticPressureProcessingBlockProtectionSection> PersistanceDefinition;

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
        /// default constructor
        /// </summary>
        public Mpc4g2StandardQuasiStaticPressureProcessingBlockProtectionSection()
        {

        }

        /// <summary>
        /// specific constructor
        /// </summary>
        public Mpc4g2StandardQuasiStaticPressureProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// indicates whether the element blongs the specified devices or not.
        /// </summary>
        /// <param name="devices">The devices to be chacked</param>
        /// <returns>true if the element is found, otherwise false.</returns>
        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // True only when the standard device type is among the given devices; an empty list
            // gives false.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

        /// <summary>
        /// static constructor
        /// </summary>
        static Mpc4g2StandardQuasiStaticPressureProcessingBlockProtectionSection()
        {
            // The factory uses the Guid constructor, so a loaded section keeps its stored id
            // instead of getting a new one.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardQuasiStaticPressureProcessingBlockProtectionSection>(
                "Mpc4g2StandardQuasiStaticPressureProcessingBlockProtectionSection",
                new IPropertyDefinition<Mpc4g2StandardQuasiStaticPressureProcessingBlockProtectionSection>[0],
                id => new Mpc4g2StandardQuasiStaticPressureProcessingBlockProtectionSection(id),
                Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection.PersistanceDefinition,
                null);
        }
    }
}
