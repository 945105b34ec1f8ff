namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

/// <summary>
///     Represents the shaft axial position collar configuration
/// </summary>
public abstract class Mpc4g2ShaftAxialPositionCollarProcessingBlock
  : Mpc4g2QuasiStaticProcessingBlock
{
  /// <summary>
  ///     The persistence definition.
  /// </summary>
  public static new readonly PersistedElementDefinition<Mpc4g2ShaftAxialPositionCollarProcessingBlock>
    PersistanceDefinition;

  /// <summary>
  ///     The static descriptor that describes this specific processing block.
  /// </summary>
  public new static SingleChannelProcessingBlockDescriptor Descriptor;

  /// <summary>
  ///     Initializes a new instance of the <see cref="Mpc4g2ShaftAxialPositionCollarProcessingBlock" /> class.
  /// </summary>
  protected Mpc4g2ShaftAxialPositionCollarProcessingBlock()
  {
  }

  /// <summary>
  ///     Initializes a new instance of the <see cref="Mpc4g2ShaftAxialPositionCollarProcessingBlock" /> class.
  /// </summary>
  /// <param name="id">The unique identifier of this instance.</param>
  protected Mpc4g2ShaftAxialPositionCollarProcessingBlock(Guid id)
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
  /// Field order matters: PersistanceDefinition and Descriptor are assigned here, after the Image
  /// and Coupling initializers read Descriptor, so those initializers must not run before this
  /// constructor finishes.
  /// </summary>
  static Mpc4g2ShaftAxialPositionCollarProcessingBlock()
  {
    // No own properties are declared; persisted content comes entirely from the quasi-static
    // processing block definition.
    PersistanceDefinition =
      new PersistedElementDefinition<Mpc4g2ShaftAxialPositionCollarProcessingBlock>(
        guid: Guids.Mpc4g2ShaftAxialPositionCollarProcessingBlock,
        propertyDefinitions: new IPropertyDefinition<Mpc4g2ShaftAxialPositionCollarProcessingBlock>[]
        {
        },
        baseElements: Mpc4g2QuasiStaticProcessingBlock.PersistanceDefinition);

    // The descriptor is shared by every instance, and Image and Coupling are copied from it when
    // each instance is built.
    Descriptor = new(
      name: ProcessingBlocks.ShaftAxialPositionCollarProcessingBlock_Name,
      family: ProcessingBlockFamilies.ProximityProbe,
      elementImage: new(
        uriString:
        "pack://application:,,,/Content/VM600/ProcessingBlocks/ShaftAxialPositionCollarProcessingBlock_60x272.png"),
      coupling: SignalCoupling.Independent,
      processingNodeType: Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2ShaftAxialPositionCollarProcessingBlock);
  }
}
