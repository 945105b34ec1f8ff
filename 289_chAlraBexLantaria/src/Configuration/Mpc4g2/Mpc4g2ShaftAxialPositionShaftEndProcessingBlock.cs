namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

/// <summary>
///     Shaft axial position processing block configuration node.
/// </summary>
public abstract class Mpc4g2ShaftAxialPositionShaftEndProcessingBlock
  : Mpc4g2QuasiStaticProcessingBlock
{
  /// <summary>
  ///     The persistence definition.
  /// </summary>
  public static new readonly PersistedElementDefinition<Mpc4g2ShaftAxialPositionShaftEndProcessingBlock>
    PersistanceDefinition;

  /// <summary>
  ///     The static descriptor for this specific processing block.
  /// </summary>
  public new static SingleChannelProcessingBlockDescriptor Descriptor;

  /// <summary>
  ///     Initializes a new instance of the <see cref="Mpc4g2ShaftAxialPositionShaftEndProcessingBlock" /> class.
  /// </summary>
  protected Mpc4g2ShaftAxialPositionShaftEndProcessingBlock()
  {
  }

  /// <summary>
  ///     Initializes a new instance of the <see cref="Mpc4g2ShaftAxialPositionShaftEndProcessingBlock" /> class.
  /// </summary>
  /// <param name="id">The unique identifier fo this instance.</param>
  protected Mpc4g2ShaftAxialPositionShaftEndProcessingBlock(Guid id)
    : base(id)
  {
  }

  /// <inheritdoc />
  public override IElementDefinition ElementDefinition => PersistanceDefinition;

  /// <inheritdoc />
  public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

  /// <inheritdoc />
  public override Uri Image { get; } = Descriptor.Image;

  /// <inheritdoc />
  public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

  /// <summary>
  /// Image and Coupling read Descriptor in their initializers, so Descriptor must be assigned here
  /// before any instance is created.
  /// </summary>
  static Mpc4g2ShaftAxialPositionShaftEndProcessingBlock()
  {
    // This definition adds no properties and inherits all stored fields from the quasi-static
    // processing block.
    PersistanceDefinition =
      new PersistedElementDefinition<Mpc4g2ShaftAxialPositionShaftEndProcessingBlock>(
        guid: Guids.Mpc4g2ShaftAxialPositionShaftEndProcessingBlock,
        propertyDefinitions: new IPropertyDefinition<Mpc4g2ShaftAxialPositionShaftEndProcessingBlock>[]
        {
        },
        baseElements: Mpc4g2QuasiStaticProcessingBlock.PersistanceDefinition);

    // Independent coupling and the proximity probe family are fixed for every instance; the image
    // is a pack URI into application resources.
    Descriptor = new(
      name: ProcessingBlocks.ShaftAxialPositionShaftEndProcessingBlock_Name,
      family: ProcessingBlockFamilies.ProximityProbe,
      elementImage: new(
        uriString:
        "pack://application:,,,/Content/VM600/ProcessingBlocks/ShaftAxialPositionShaftEndProcessingBlock_60x272.png"),
      coupling: SignalCoupling.Independent,
      processingNodeType: Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2ShaftAxialPositionShaftEndProcessingBlock);
  }
}
