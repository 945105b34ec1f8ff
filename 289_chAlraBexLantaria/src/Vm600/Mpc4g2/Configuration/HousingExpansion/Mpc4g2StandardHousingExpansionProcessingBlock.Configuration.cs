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


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.HousingExpansion
{
    /// <summary>
    /// Standard-device variant of the housing expansion block. Everything it persists comes from
    /// the base definition.
    /// </summary>
    [LocalizedDisplayName(typeof(ProcessingBlocks), "HousingExpansionProcessingBlock_Name")]
    public class Mpc4g2StandardHousingExpansionProcessingBlock : Mpc4g2HousingExpansionProcessingBlock
    {
        /// <summary>
        /// Built once per type in the static constructor and returned by ElementDefinition for
        /// every instance.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardHousingExpansionProcessingBlock> PersistanceDefinition;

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
        public Mpc4g2StandardHousingExpansionProcessingBlock()
        {
            // A new block gets a fresh protection section. The Guid constructor used by loading
            // does not set one here.
            Protection = new Mpc4g2StandardHousingExpansionProcessingBlockProtectionSection();
        }

        /// <summary>
        /// specific constructor
        /// </summary>
        public Mpc4g2StandardHousingExpansionProcessingBlock(Guid id)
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
            // Membership test against the standard device type only. An empty list gives false,
            // and a null array throws ArgumentNullException.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

        /// <summary>
        /// static constructor
        /// </summary>
        static Mpc4g2StandardHousingExpansionProcessingBlock()
        {
            // Renaming this string changes how this type is identified in persisted data. The
            // empty property array defers every field to the parent definition.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardHousingExpansionProcessingBlock>(
                "Mpc4g2StandardHousingExpansionProcessingBlock",
                new IPropertyDefinition<Mpc4g2StandardHousingExpansionProcessingBlock>[0],
                id => new Mpc4g2StandardHousingExpansionProcessingBlock(id),
                Mpc4g2HousingExpansionProcessingBlock.PersistanceDefinition,
                null);
        }
    }

    /// <summary>
    /// Protection section for the standard housing expansion block, with no settings of its own.
    /// </summary>
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2StandardHousingExpansionProcessingBlockProtectionSection : Mpc4g2HousingExpansionProcessingBlockProtectionSection
    {
        public static readonly PersistedElementDefinition<Mpc4g2StandardHousingExpansionProcessingBlockProtectionSection> PersistanceDefinition;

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
        public Mpc4g2StandardHousingExpansionProcessingBlockProtectionSection()
        {

        }

        /// <summary>
        /// specific constructor
        /// </summary>
        protected Mpc4g2StandardHousingExpansionProcessingBlockProtectionSection(Guid id)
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
            // Mirrors the block's check, so the section and its block never disagree on device
            // membership.
            return (new List<DeviceType>(devices)).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }

        /// <summary>
        /// static constructor
        /// </summary>
        static Mpc4g2StandardHousingExpansionProcessingBlockProtectionSection()
        {
            // The factory can call the protected Guid constructor because it is declared inside
            // the class. Loaded sections keep their stored ids.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardHousingExpansionProcessingBlockProtectionSection>(
                "Mpc4g2StandardHousingExpansionProcessingBlockProtectionSection",
                new IPropertyDefinition<Mpc4g2StandardHousingExpansionProcessingBlockProtectionSection>[0],
                id => new Mpc4g2StandardHousingExpansionProcessingBlockProtectionSection(id),
                Mpc4g2HousingExpansionProcessingBlockProtectionSection.PersistanceDefinition,
                null);
        }
    }
}
