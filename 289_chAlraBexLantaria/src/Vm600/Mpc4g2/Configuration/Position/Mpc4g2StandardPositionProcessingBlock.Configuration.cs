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


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Position
{
    /// <summary>
    /// Standard-device variant of the position block, with no persisted properties of its own.
    /// </summary>
    [LocalizedDisplayName(typeof(ProcessingBlocks), "PositionProcessingBlock_Name")]
    public class Mpc4g2StandardPositionProcessingBlock : Mpc4g2PositionProcessingBlock
    {
        /// <summary>
        /// Shared definition built once. ElementDefinition hands it out so persistence treats
        /// instances as this exact type.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardPositionProcessingBlock> PersistanceDefinition;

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
        public Mpc4g2StandardPositionProcessingBlock()
        {
            // Only the parameterless constructor attaches a new protection section. The internal
            // Guid constructor leaves it to the base and to loading.
            Protection = new Mpc4g2StandardPositionProcessingBlockProtectionSection();
        }

        /// <summary>
        /// specific constructor
        /// </summary>
        internal Mpc4g2StandardPositionProcessingBlock(Guid id)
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
            // Returns true only when the standard device type is passed. An empty call gives
            // false, and a null array throws ArgumentNullException from the List constructor.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

        /// <summary>
        /// static constructor
        /// </summary>
        static Mpc4g2StandardPositionProcessingBlock()
        {
            // The factory lambda sits inside the class, so it can reach the internal Guid
            // constructor. The name string is the persisted identity of this type.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardPositionProcessingBlock>(
                "Mpc4g2StandardPositionProcessingBlock",
                new IPropertyDefinition<Mpc4g2StandardPositionProcessingBlock>[0],
                id => new Mpc4g2StandardPositionProcessingBlock(id),
                Mpc4g2PositionProcessingBlock.PersistanceDefinition,
                null);
        }
    }

    /// <summary>
    /// Protection section for the standard position block. It differs from its base only in device
    /// membership and persisted identity.
    /// </summary>
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2StandardPositionProcessingBlockProtectionSection : Mpc4g2PositionProcessingBlockProtectionSection
    {
        public static readonly PersistedElementDefinition<Mpc4g2StandardPositionProcessingBlockProtectionSection> PersistanceDefinition;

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
        public Mpc4g2StandardPositionProcessingBlockProtectionSection()
        {

        }

        /// <summary>
        /// specific constructor
        /// </summary>
        protected Mpc4g2StandardPositionProcessingBlockProtectionSection(Guid id)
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
            // Kept identical to the block's check, so both report the same device membership.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

        /// <summary>
        /// static constructor
        /// </summary>
        static Mpc4g2StandardPositionProcessingBlockProtectionSection()
        {
            // The Guid constructor is protected, but this lambda is declared inside the class and
            // may call it. Loading therefore restores the stored id.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardPositionProcessingBlockProtectionSection>(
                "Mpc4g2StandardPositionProcessingBlockProtectionSection",
                new IPropertyDefinition<Mpc4g2StandardPositionProcessingBlockProtectionSection>[0],
                id => new Mpc4g2StandardPositionProcessingBlockProtectionSection(id),
                Mpc4g2PositionProcessingBlockProtectionSection.PersistanceDefinition,
                null);
        }
    }
}
