/*
 * Exposes a rotor entity as two one-dimensional float array nodes, MinGaps and Angles, next to the
 * inherited speed node, sampling properties and a PoleCount property. MinGap values are read in
 * the configuration's DefaultUnit with its measured and preferred rectifiers. Angle values use
 * Angle.DefaultUnit with no rectifiers. UpdateValue and ExtractHistoricItem accept only
 * ILantariaRotorDataItem. Node creation follows the base constructor order: properties first, then
 * the speed node, MinGaps and Angles.
 */
namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States;

using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.SystemUnitsProvider.PhysicalQuantities;
using Opc.Ua;

/// <summary>
/// State for rotor entities
/// </summary>
public class RotorDataEntityState : DynamicEntityState
{
  #region Properties

  /// <summary>
  /// Minimum gap values node
  /// </summary>
  public ArrayItemState<float[]> MinGaps { get; set; } = null!;

  /// <summary>
  /// Angle values node
  /// </summary>
  public ArrayItemState<float[]> Angles { get; set; } = null!;

  #endregion

  #region Constructors & Initialization

  /// <summary>
  /// The null! initializers on MinGaps and Angles run before this base call, so the nodes assigned
  /// during base construction are not reset.
  /// </summary>
  public RotorDataEntityState([NotNull] ISystemContext systemContext, [NotNull] Func<NodeId?> nodeIdGenerator, [NotNull] NodeState parent, [NotNull] IDataEntity entity) : base(systemContext, nodeIdGenerator, parent, entity)
  {
  }

  #endregion

  #region Methods

  public override IEnumerable<BaseDataVariableState> GetValueNodes()
  {
    // The order is MinGaps, then Angles, then the optional speed node, giving two or three
    // elements.
    return new ArrayItemState<float[]>[] { MinGaps, Angles }.Concat(base.GetValueNodes());
  }

  public override DataValue ExtractHistoricItem([NotNull] DataItemState targetState, [NotNull] ILantariaDataItem dataItem)
  {
    // The item type is checked before any node is matched, so a wrong item type throws even for
    // the speed node.
    if (dataItem is not ILantariaRotorDataItem rotorData)
      throw new ArgumentOutOfRangeException(nameof(dataItem), "RotorDataItemState should be attach to a RotorDataItem");

    // Nodes are matched by reference identity, not by name, so only the instances created in
    // CreateValueStates match.
    if (ReferenceEquals(MinGaps, targetState))
    {
      var configuration = rotorData.Configuration;

      return StateHelper.BuildHistoricDataItem(configuration.DefaultUnit,
                                               configuration.MeasuredDataRectifier,
                                               configuration.PreferredRectifier,
                                               rotorData.MinGapValues,
                                               dataItem);
    }

    if (ReferenceEquals(Angles, targetState))
    {
      // Angles carry no rectifier information, so both rectifier arguments are null, unlike the
      // MinGap branch.
      return StateHelper.BuildHistoricDataItem(Angle.DefaultUnit,
                                               null,
                                               null,
                                               rotorData.AngleValues,
                                               dataItem);
    }

    // The speed node and any unknown node fall through to the base, which throws ArgumentException
    // for anything other than the speed node.
    return base.ExtractHistoricItem(targetState, dataItem);
  }

  public override void UpdateValue([NotNull] ILantariaDataItem dataItem)
  {
    // The speed update runs first and is skipped quietly when there is no speed node or the item
    // reports no speed.
    base.UpdateValue(dataItem);

    if (dataItem is not ILantariaRotorDataItem rotorData)
      throw new ArgumentOutOfRangeException(nameof(dataItem), "RotorDataItemState should be attach to a RotorDataItem");

    var configuration = rotorData.Configuration;

    StateHelper.UpdateOneDimensionArrayItemState(MinGaps,
                                                 configuration.DefaultUnit,
                                                 configuration.MeasuredDataRectifier,
                                                 configuration.PreferredRectifier,
                                                 rotorData.MinGapValues,
                                                 rotorData);

    StateHelper.UpdateOneDimensionArrayItemState(Angles,
                                                 Angle.DefaultUnit,
                                                 null,
                                                 null,
                                                 rotorData.AngleValues,
                                                 rotorData);
  }

  protected override void CreateValueStates()
  {
    base.CreateValueStates();

    if (Entity is not IRotorDataEntity rotorDataEntity)
      throw new InvalidOperationException("Initialization of RotorDataEntityState requires a dataEntity of type RotorDataEntity");

    var unit = rotorDataEntity.DefaultUnit;

    // Unlike the orbit limits, the gap limits are converted with the measured and preferred
    // rectifiers as well as the unit. The MinGaps range is then stated in the same terms the
    // values are later updated with.
    var maxGap = rotorDataEntity.MaxFullDisplayValue.ConvertTo(unit, rotorDataEntity.MeasuredDataRectifier, rotorDataEntity.PreferredRectifier);
    var minGap = rotorDataEntity.MinFullDisplayValue.ConvertTo(unit, rotorDataEntity.MeasuredDataRectifier, rotorDataEntity.PreferredRectifier);

    MinGaps = StateHelper.CreateOneDimensionArrayItemState<float[]>(
                                                                    this,
                                                                    NodeIdGenerator,
                                                                    "MinGap",
                                                                    SystemContext,
                                                                    unit,
                                                                    minGap.Value,
                                                                    maxGap.Value,
                                                                    "MinGap"
                                                                   );

    // The angle node's unit does not depend on the entity configuration.
    var anglesUnit = Angle.DefaultUnit;

    // The angle range is fixed at 0 to 360 in Angle.DefaultUnit, whatever the entity's display
    // limits are.
    Angles = StateHelper.CreateOneDimensionArrayItemState<float[]>(
                                                                    this,
                                                                    NodeIdGenerator,
                                                                    "ANGLE",
                                                                    SystemContext,
                                                                    anglesUnit,
                                                                    0,
                                                                    360,
                                                                    "ANGLE"
                                                                   );
  }

  protected override void CreateProperties()
  {
    // The sampling properties from the dynamic base are created before PoleCount.
    base.CreateProperties();

    if (Entity is not IRotorDataEntity rotorDataEntity)
      throw new InvalidOperationException("Initialization of RotorDataEntityState requires a dataEntity of type RotorDataEntity");

    // PoleCount is exposed as an OPC UA Integer property and is set once at construction;
    // UpdateValue does not change it.
    StateHelper.CreateProperty(this, NodeIdGenerator, "PoleCount", rotorDataEntity.PoleCount, DataTypeIds.Integer);
  }

  #endregion
}
