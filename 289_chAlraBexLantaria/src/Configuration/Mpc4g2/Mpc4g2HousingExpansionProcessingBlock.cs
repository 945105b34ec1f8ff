/*
 * Declares the abstract Mpc4g2 housing expansion processing block. The static constructor builds
 * its persistence definition and descriptor once. The persistence definition adds no properties of
 * its own and chains to the quasi-static parent definition. ElementDefinition and
 * ProcessingBlockDescriptor read the statics on every access. Image and Coupling copy the
 * descriptor's values once, when each instance is created.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2HousingExpansionProcessingBlock : Mpc4g2QuasiStaticProcessingBlock
{
    public static readonly PersistedElementDefinition<Mpc4g2HousingExpansionProcessingBlock> PersistanceDefinition;

    public static SingleChannelProcessingBlockDescriptor Descriptor;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

    /// <summary>
    /// The static constructor runs before the first instance exists, so Descriptor is set here. If
    /// Descriptor is reassigned later, instances that already exist keep the old Image and
    /// Coupling.
    /// </summary>
    public override Uri Image { get; } = Descriptor.Image;

    public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

    protected Mpc4g2HousingExpansionProcessingBlock()
    {
    }

    protected Mpc4g2HousingExpansionProcessingBlock(Guid id)
        : base(id)
    {
    }

    static Mpc4g2HousingExpansionProcessingBlock()
    {
        // The empty property array means only the inherited quasi-static properties are persisted
        // for this element.
        PersistanceDefinition = new PersistedElementDefinition<Mpc4g2HousingExpansionProcessingBlock>("Mpc4g2HousingExpansionProcessingBlock", new IPropertyDefinition<Mpc4g2HousingExpansionProcessingBlock>[0], Mpc4g2QuasiStaticProcessingBlock.PersistanceDefinition, null);
        // Places the block in the Lvdt family with DC coupling.
        Descriptor = new SingleChannelProcessingBlockDescriptor(Lantaria.Localization.Packages.Vm600.ProcessingBlocks.HousingExpansionProcessingBlock_Name, ProcessingBlockFamilies.Lvdt, new Uri("pack://application:,,,/Lantaria.Resources;component/Packages/Vm600/Processings/housing_expansion_thumbnail.png"), SignalCoupling.Dc, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2HousingExpansionProcessingBlock, true);
    }
}
