namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States;

using System.Collections.Generic;
using ch.AlraBex.Lantaria.OpcUa.Server.Core.Constants;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using Opc.Ua;

/// <summary>
/// Base class of all the data entity state implementations. <br />
/// </summary>
public abstract class DataEntityState : BaseObjectState
{

  #region Constants

  protected const string NAME_AMPLITUDE = "Amplitude";
  protected const string NAME_PHASE = "Phase";
  protected const string NAME_FREQUENCY = "Frequency";
  protected const string NAME_SPEED = "Speed";
  protected const string NAME_TIME = "Time";
  protected const string NAME_X = "X";
  protected const string NAME_Y = "Y";
  protected const string NAME_MIN_GAP = "MinGap";
  protected const string NAME_ANGLE = "ANGLE";

  protected const string TITLE_AMPLITUDE = "Amplitude";
  protected const string TITLE_PHASE = "Phase";
  protected const string TITLE_FREQUENCY = "Frequency";
  protected const string TITLE_TIME = "Time";
  protected const string TITLE_MIN_GAP = "MinGap";
  protected const string TITLE_ANGLE = "ANGLE";

  #endregion
  #region Properties

  /// <summary>
  /// Node identifier generator
  /// </summary>
  protected Func<NodeId?> NodeIdGenerator { get; }

  /// <summary>
  /// The system context used to live within
  /// </summary>
  protected ISystemContext SystemContext { get; }

  /// <summary>
  /// The underlying entity
  /// </summary>
  public IDataEntity Entity { get; }

  /// <summary>
  /// The entity name
  /// </summary>
  public string Name { get; }

  /// <summary>
  /// The speed value node if it exists.
  /// </summary>
  public LantariaAnalogItemState<float>? SpeedNode { get; set; }

  #endregion
  #region Lifecycle management

  /// <summary>
  /// ctor
  /// </summary>
  protected DataEntityState([NotNull] ISystemContext systemContext, [NotNull] Func<NodeId?> nodeIdGenerator, [NotNull] NodeState parent, [NotNull] IDataEntity entity) : base(parent)
  {
    SystemContext = systemContext;
    NodeIdGenerator = nodeIdGenerator;
    Entity = entity;
    Name = entity.Name;

    // The base constructor calls CreateProperties and then CreateValueStates, which are virtual,
    // so subclass overrides run before the subclass constructor body. Overrides must rely only on
    // Entity, NodeIdGenerator and SystemContext, and must not use subclass fields set in a
    // constructor.
    CreateProperties();
    CreateValueStates();
  }

  #endregion
  #region Methods

  /// <summary>
  /// Gets all all the value nodes
  /// </summary>
  /// <returns>All the value nodes</returns>
  public virtual IEnumerable<BaseDataVariableState> GetValueNodes()
  {
    // SpeedNode stays null when the entity has no speed reference, so the base class then
    // contributes no value nodes.
    if (SpeedNode == null)
      return Enumerable.Empty<BaseDataVariableState>();

    IEnumerable<BaseDataVariableState> valueNodes = new[] { SpeedNode };

    return valueNodes;
  }

  /// <summary>
  /// Updates the states to be compliant with the latest values of the given entity
  /// </summary>
  /// <param name="dataItem">The entity used to extract values</param>
  public virtual void UpdateValue([NotNull] ILantariaDataItem dataItem)
  {
    // The speed node keeps its previous value when the item carries no speed, which avoids
    // publishing a missing speed as a reading.
    if (SpeedNode is null || !dataItem.IsSpeedAvailable)
      return;

    var speedReference = Entity.SpeedReference;

    StateHelper.UpdateAnalogValueNode(SpeedNode,
                                      speedReference.DefaultUnit,
                                      speedReference.MeasuredDataRectifier,
                                      speedReference.PreferredRectifier,
                                      dataItem.Speed,
                                      dataItem);
  }

  /// <summary>
  /// Extracts all the relevant data from the given state
  /// </summary>
  /// <param name="targetState">The value node whose historic value is requested</param>
  /// <param name="dataItem">The data item holding the values</param>
  /// <returns>The historic value of the given node</returns>
  /// <exception cref="ArgumentException">No value node matches the given state</exception>
  public virtual DataValue ExtractHistoricItem([NotNull] DataItemState targetState, [NotNull] ILantariaDataItem dataItem)
  {
    // Nodes are matched by reference, so targetState must be the exact instance returned by
    // GetValueNodes, not an equal copy.
    if (ReferenceEquals(SpeedNode, targetState))
    {
      var speedReference = Entity.SpeedReference;

      return StateHelper.BuildHistoricDataItem(speedReference.DefaultUnit,
                                               speedReference.MeasuredDataRectifier,
                                               speedReference.PreferredRectifier,
                                               dataItem.Speed,
                                               dataItem);
    }

    // Reached when no override and no speed node claims the state. Subclasses fall through to this
    // method for anything they do not own.
    throw new ArgumentException("No value node match this state");
  }

  protected virtual void CreateValueStates()
  {
    if (Entity.SpeedReference is not null)
    {
      // Both display limits are converted to the speed's default unit, so the node's range uses
      // the same unit as the values written by UpdateValue.
      var maxSpeed = Entity.SpeedReference.MaxFullDisplayValue.ConvertTo(Entity.SpeedReference.DefaultUnit);
      var minSpeed = Entity.SpeedReference.MinFullDisplayValue.ConvertTo(Entity.SpeedReference.DefaultUnit);

      // This guards the converted limits, because the node takes a single unit for both ends of
      // its range.
      if (!maxSpeed.Unit.Equals(minSpeed.Unit))
        throw new InvalidOperationException("Max and min speed should have the same unit");

      var speedReference = Entity.SpeedReference;

      SpeedNode = StateHelper.CreateAnalogValueNode<float>(
                                                           this,
                                                           NodeIdGenerator,
                                                           LantariaDataVariableIds.SPEED_VARIABLE_NAME,
                                                           SystemContext,
                                                           speedReference.DefaultUnit,
                                                           minSpeed.Value,
                                                           maxSpeed.Value,
                                                           speedReference.PreferredRectifier
                                                          );
    }
  }

  /// <summary>
  /// This is a hook for subclasses. It runs before CreateValueStates.
  /// </summary>
  protected virtual void CreateProperties()
  {
    // Nothing to do for now
  }

  #endregion
}
