/*
 * Builds the concrete DataEntityState subclass for an entity, chosen by the entity's DataType,
 * through one shared instance. The private constructor fills a lookup table once, with one builder
 * per supported type. TryBuildDataEntityState picks the builder for entity.DataType and runs it.
 * Either of two outcomes yields false and a null state instead of an exception: a type with no
 * entry in the table, or a builder whose constructor throws. In the second case the exception
 * message is logged.
 */
namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using Opc.Ua;

/// <summary>
/// Static factory build dynamically object from a <see cref="IDataEntity"/>
/// </summary>
public class DataEntityStateFactory
{
  /// <summary>
  /// The method signature used by the factory to build objects
  /// </summary>
  private readonly Dictionary<DataType, Func<ISystemContext, Func<NodeId?>, NodeState, IDataEntity, DataEntityState>> _factories = new();

  /// <summary>
  /// Logger
  /// </summary>
  private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataEntityStateFactory));

  /// <summary>
  /// Unique instance of the factory
  /// </summary>
  public static DataEntityStateFactory Instance { get; } = new();

  /// <summary>
  /// Private ctor
  /// </summary>
  private DataEntityStateFactory()
  {
    // Each builder passes its four arguments unchanged to a constructor. The base DataEntityState
    // constructor runs CreateProperties and then CreateValueStates, so a type or unit check
    // failing in those overrides surfaces as an exception from this call.
    _factories[DataType.Scalar] = (systemContext, nodeIdGenerator, parent, entity) =>
    {
      return new ScalarDataEntityState(systemContext,
                                       nodeIdGenerator,
                                       parent,
                                       entity);
    };

    _factories[DataType.Vector] = (systemContext, nodeIdGenerator, parent, entity) =>
    {
      return new VectorDataEntityState(systemContext,
                                       nodeIdGenerator,
                                       parent,
                                       entity);
    };

    _factories[DataType.Phasor] = (systemContext, nodeIdGenerator, parent, entity) =>
    {
      return new PhasorDataEntityState(systemContext,
                                       nodeIdGenerator,
                                       parent,
                                       entity);
    };

    _factories[DataType.FrequencyLine] = (systemContext, nodeIdGenerator, parent, entity) =>
    {
      return new FrequencyLineDataEntityState(systemContext,
                                              nodeIdGenerator,
                                              parent,
                                              entity);
    };

    _factories[DataType.Cartesian] = (systemContext, nodeIdGenerator, parent, entity) =>
    {
      return new CartesianDataEntityState(systemContext,
                                          nodeIdGenerator,
                                          parent,
                                          entity);
    };

    _factories[DataType.Waveform] = (systemContext, nodeIdGenerator, parent, entity) =>
    {
      return new WaveformDataEntityState(systemContext,
                                         nodeIdGenerator,
                                         parent,
                                         entity);
    };

    _factories[DataType.Spectrum] = (systemContext, nodeIdGenerator, parent, entity) =>
    {
      return new SpectrumDataEntityState(systemContext,
                                         nodeIdGenerator,
                                         parent,
                                         entity);
    };

    // Rotor states require the entity to implement IRotorDataEntity and IDynamicDataEntity,
    // otherwise their constructor throws InvalidOperationException.
    _factories[DataType.Rotor] = (systemContext, nodeIdGenerator, parent, entity) =>
    {
      return new RotorDataEntityState(systemContext,
                                      nodeIdGenerator,
                                      parent,
                                      entity);
    };

    // Orbit states require the entity to implement IOrbitDataEntity and IDynamicDataEntity,
    // otherwise their constructor throws InvalidOperationException.
    _factories[DataType.Orbit] = (systemContext, nodeIdGenerator, parent, entity) =>
    {
      return new OrbitDataEntityState(systemContext,
                                      nodeIdGenerator,
                                      parent,
                                      entity);
    };
  }

  /// <summary>
  /// Tries to build a <see cref="DataEntityState"/> from the given <see cref="IDataEntity"/>
  /// </summary>
  /// <param name="systemContext">The system context to live within</param>
  /// <param name="nodeIdGenerator">Node id generator</param>
  /// <param name="parent">The parent to be used</param>
  /// <param name="entity">The entity</param>
  /// <param name="dataEntityState">The adapter built</param>
  /// <returns>True if an adapter exists for the given entity type and was built successfully, false otherwise</returns>
  public bool TryBuildDataEntityState([NotNull] ISystemContext systemContext,
                                      [NotNull] Func<NodeId?> nodeIdGenerator,
                                      [NotNull] NodeState parent,
                                      [NotNull] IDataEntity entity,
                                      out DataEntityState? dataEntityState)
  {
    // The if has no braces, so it governs the whole try/catch. A DataType with no builder skips
    // straight to the null result below without logging.
    if (_factories.TryGetValue(entity.DataType, out var factory))
      try
      {
        // The state exists only once this call returns. The state's node ids come from the
        // caller's generator while the constructor runs.
        dataEntityState = factory(systemContext, nodeIdGenerator, parent, entity);

        return true;
      }
      catch (Exception e)
      {
        // Only the message is logged; the stack trace and exception type are not. Any exception is
        // caught here, including the speed unit mismatch from the base class.
        _logger.Error(e.Message);
        dataEntityState = null;

        return false;
      }

    // This is reached only when entity.DataType has no builder registered.
    dataEntityState = null;

    return false;
  }
}
