/*
 * Exposes an orbit entity as one X/Y array node, next to the inherited speed node and sampling
 * properties. Construction first adds the sampling and sensor orientation properties, then the
 * speed node, then the Orbit node, following the base constructor's order. UpdateValue and
 * ExtractHistoricItem both read the points from GetCalculatedPoints of an ILantariaOrbitDataItem,
 * using the configuration's DefaultUnit. Any other item type makes them throw.
 */
namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States;

using System.Collections.Generic;
using ch.AlraBex.Lantaria.OpcUa.Server.Core.Constants;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using Opc.Ua;

/// <summary>
/// State for orbit entities
/// </summary>
public class OrbitDataEntityState : DynamicEntityState
{
  /// <summary>
  /// Orbit value node
  /// </summary>
  public XYArrayItemState Orbit { get; set; } = null!;

  #region Constructors & Initialization

  /// <summary>
  /// The null! initializer on Orbit runs before the base constructor call, so the assignment made
  /// in CreateValueStates during base construction is kept.
  /// </summary>
  public OrbitDataEntityState([NotNull] ISystemContext systemContext, [NotNull] Func<NodeId?> nodeIdGenerator, [NotNull] NodeState parent, [NotNull] IDataEntity entity) : base(systemContext, nodeIdGenerator, parent, entity)
  {
  }

  #endregion

  #region Methods

  public override IEnumerable<BaseDataVariableState> GetValueNodes()
  {
    // Orbit comes first, followed by the speed node when it exists. The sequence therefore has one
    // or two elements.
    return new[] { Orbit }.Concat(base.GetValueNodes());
  }

  public override DataValue ExtractHistoricItem([NotNull] DataItemState targetState, [NotNull] ILantariaDataItem dataItem)
  {
    // The item type is checked before the node is matched, so a wrong item throws even when the
    // speed node is the one requested.
    if (dataItem is not ILantariaOrbitDataItem orbitData)
      throw new ArgumentOutOfRangeException(nameof(dataItem), "OrbitDataState should be attached to an OrbitDataItem");

    if (ReferenceEquals(Orbit, targetState))
    {
      // The X and Y parts share the configuration's DefaultUnit, which matches the single unit the
      // node was created with.
      return StateHelper.BuildHistoricDataItem(StateHelper.BuildXvType(dataItem.Configuration.DefaultUnit,
                                                                       orbitData.GetCalculatedPoints()),
                                               dataItem);
    }

    // Any node other than Orbit falls through to the speed check. An unknown node ends in
    // ArgumentException there.
    return base.ExtractHistoricItem(targetState, dataItem);
  }

  public override void UpdateValue([NotNull] ILantariaDataItem dataItem)
  {
    // Speed is updated first and only when the item reports speed as available. The orbit array is
    // refreshed after it on every call.
    base.UpdateValue(dataItem);

    if (dataItem is not ILantariaOrbitDataItem orbitData)
      throw new ArgumentOutOfRangeException(nameof(dataItem), "OrbitDataState should be attached to an OrbitDataItem");

    var points = orbitData.GetCalculatedPoints();
    StateHelper.UpdateArrayItemState(Orbit, dataItem.Configuration.DefaultUnit, points, orbitData);
  }

  protected override void CreateValueStates()
  {
    base.CreateValueStates();

    // This runs after the speed node exists, because base.CreateValueStates was called first.
    if (Entity is not IOrbitDataEntity orbitDataEntity)
      throw new InvalidOperationException("Initialization of OrbitDataEntityState requires a dataEntity of type OrbitDataEntity");

    // Both axes share one unit. For each axis, the min and max display values are converted to
    // that unit before they become the node's range.
    var unit = orbitDataEntity.DefaultUnit;

    var maxX = orbitDataEntity.XMaxFullDisplayValue.ConvertTo(unit);
    var minX = orbitDataEntity.XMinFullDisplayValue.ConvertTo(unit);
    var maxY = orbitDataEntity.YMaxFullDisplayValue.ConvertTo(unit);
    var minY = orbitDataEntity.YMinFullDisplayValue.ConvertTo(unit);

    Orbit = StateHelper.CreateArrayItemState(
                                                this,
                                                NodeIdGenerator,
                                                LantariaDataVariableIds.ORBIT_VARIABLE_NAME,
                                                SystemContext,
                                                unit,
                                                minX.Value,
                                                maxX.Value,
                                                LantariaDataVariableIds.ORBIT_VARIABLE_NAME_X_PART,
                                                unit,
                                                minY.Value,
                                                maxY.Value,
                                                LantariaDataVariableIds.ORBIT_VARIABLE_NAME_Y_PART
                                               );
  }

  protected override void CreateProperties()
  {
    // This runs the dynamic-entity sampling properties first, so they precede the orientation
    // properties in creation order.
    base.CreateProperties();

    if (Entity is not IOrbitDataEntity orbitDataEntity)
      throw new InvalidOperationException("Initialization of OrbitDataEntityState requires a dataEntity of type OrbitDataEntity");

    // Each orientation is stored as its bare numeric value, and the unit symbol and name go into a
    // separate EUInformation property created right after it.
    StateHelper.CreateProperty(this, NodeIdGenerator, "XSensorOrientation", orbitDataEntity.XSensorOrientation.Value, DataTypeIds.Float);

    var eu = new EUInformation(orbitDataEntity.XSensorOrientation.Unit.Symbol,
                               orbitDataEntity.XSensorOrientation.Unit.Name,
                               "Angle of the SensorOrientationX");

    StateHelper.CreateProperty(this, NodeIdGenerator, "XSensorOrientation_EU_Angle", eu, DataTypeIds.EUInformation);

    StateHelper.CreateProperty(this, NodeIdGenerator, "YSensorOrientation", orbitDataEntity.YSensorOrientation.Value, DataTypeIds.Float);

    eu = new EUInformation(orbitDataEntity.YSensorOrientation.Unit.Symbol,
                           orbitDataEntity.YSensorOrientation.Unit.Name,
                           "Angle of the SensorOrientationX");

    StateHelper.CreateProperty(this, NodeIdGenerator, "YSensorOrientation_EU_Angle", eu, DataTypeIds.EUInformation);
  }

  #endregion
}
