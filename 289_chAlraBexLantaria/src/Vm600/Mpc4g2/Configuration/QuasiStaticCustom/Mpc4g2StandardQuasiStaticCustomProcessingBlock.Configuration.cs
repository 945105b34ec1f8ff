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


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.QuasiStaticCustom
{
    /// <summary>
    /// Standard-device variant of the quasi-static custom block. It has no properties beyond those
    /// its base persists.
    /// </summary>
    [LocalizedDisplayName(typeof(ProcessingBlocks), "QuasiStaticCustomProcessingBlock_Name")]
    public class Mpc4g2StandardQuasiStaticCustomProcessingBlock : Mpc4g2QuasiStaticCustomProcessingBlock
    {
        /// <summary>
        /// Assigned only in the static constructor, so every instance reports the same definition
        /// object.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardQuasiStaticCustomProcessingBlock> PersistanceDefinition;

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
        public Mpc4g2StandardQuasiStaticCustomProcessingBlock()
        {
            // A new block starts with its own protection section. Blocks made through the Guid
            // constructor, as the persistence factory does, skip this line.
            Protection = new Mpc4g2StandardQuasiStaticCustomProcessingBlockProtectionSection();
        }

        /// <summary>
        /// specific constructor
        /// </summary>
        public Mpc4g2StandardQuasiStaticCustomProcessingBlock(Guid id)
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
            // Matches on the standard device type alone. A null params array throws from the List
            // constructor, and an empty one returns false.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

        /// <summary>
        /// static constructor
        /// </summary>
        static Mpc4g2StandardQuasiStaticCustomProcessingBlock()
        {
            // The persisted name must stay stable for saved configurations to resolve back to this
            // class. The property list is empty because the parent definition covers all stored
            // fields.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardQuasiStaticCustomProcessingBlock>(
                "Mpc4g2StandardQuasiStaticCustomProcessingBlock",
                new IPropertyDefinition<Mpc4g2StandardQuasiStaticCustomProcessingBlock>[0],
                id => new Mpc4g2StandardQuasiStaticCustomProcessingBlock(id),
                Mpc4g2QuasiStaticCustomProcessingBlock.PersistanceDefinition,
                null);
        }
    }

    /// <summary>
    /// Protection section for the standard quasi-static custom block. It adds no settings, only its
    /// own type identity and device check.
    /// </summary>
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2StandardQuasiStaticCustomProcessingBlockProtectionSection : Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection
    {
        public static readonly PersistedElementDefinition<Mpc4g2StandardQuasiStaticCustomProcessingBlockProtectionSection> PersistanceDefinition;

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
        public Mpc4g2StandardQuasiStaticCustomProcessingBlockProtectionSection()
        {

        }

        /// <summary>
        /// specific constructor
        /// </summary>
        public Mpc4g2StandardQuasiStaticCustomProcessingBlockProtectionSection(Guid id)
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
            // Same rule as the block itself, so a block and its section always agree on device
            // membership.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

        /// <summary>
        /// static constructor
        /// </summary>
        static Mpc4g2StandardQuasiStaticCustomProcessingBlockProtectionSection()
        {
            // The factory passes the stored Guid through, so a reloaded section keeps its
            // identity.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardQuasiStaticCustomProcessingBlockProtectionSection>(
                "Mpc4g2StandardQuasiStaticCustomProcessingBlockProtectionSection",
                new IPropertyDefinition<Mpc4g2StandardQuasiStaticCustomProcessingBlockProtectionSection>[0],
                id => new Mpc4g2StandardQuasiStaticCustomProcessingBlockProtectionSection(id),
                Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection.PersistanceDefinition,
                null);
        }
    }
}
