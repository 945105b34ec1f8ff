/*
 * Adds sampling metadata to entity states whose entity is dynamic. The base constructor calls
 * CreateProperties, so these properties are created before any value nodes. Subclasses call this
 * override before adding their own properties.
 */
namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using Opc.Ua;

/// <summary>
/// Base state for dynamic entities
/// </summary>
public abstract class DynamicEntityState : DataEntityState
{
  #region Constructors & Initialization

  protected DynamicEntityState([NotNull] ISystemContext systemContext, [NotNull] Func<NodeId?> nodeIdGenerator, [NotNull] NodeState parent, [NotNull] IDataEntity entity) : base(systemContext, nodeIdGenerator, parent, entity)
  {
  }

  #endregion

  #region Methods

  protected override void CreateProperties()
  {
    base.CreateProperties();

    // Every subclass must wrap an IDynamicDataEntity. Otherwise construction fails here, which the
    // factory turns into a false result.
    if (Entity is not IDynamicDataEntity dynamicEntity)
      throw new InvalidOperationException("Cannot create the following properties if this entity is not a dynamic one");

    // When Sampling is null, no sampling properties are created at all. They are not created with
    // empty values.
    if (dynamicEntity.Sampling is not null)
    {
      var sampling = dynamicEntity.Sampling;

      // These four properties are handed the node id generator in this order: mode, rate,
      // bandwidth value, bandwidth unit name.
      StateHelper.CreateProperty(this, NodeIdGenerator, "SamplingMode", sampling.Mode.ToLocalizedString(), DataTypeIds.String);
      StateHelper.CreateProperty(this, NodeIdGenerator, "SamplingRate", sampling.Rate, DataTypeIds.Float);
      StateHelper.CreateProperty(this, NodeIdGenerator, "SamplingBandwidth", sampling.BandwidthPhysicalValue.Value, DataTypeIds.Float);
      StateHelper.CreateProperty(this, NodeIdGenerator, "SamplingUnit", sampling.BandwidthPhysicalValue.Unit.Name, DataTypeIds.String);
    }
  }

  #endregion
}
