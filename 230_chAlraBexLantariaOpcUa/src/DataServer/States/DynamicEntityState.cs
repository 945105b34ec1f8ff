/*
 * Data entity state for dynamic entities that adds four sampling properties after the base
 * properties. CreateProperties requires the entity to be an IDynamicDataEntity and throws
 * otherwise. When the entity has no sampling settings, only the base properties exist. Property
 * node ids come from the same generator delegate used by the base class.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer.States
{
    public abstract class DynamicEntityState : DataEntityState
    {
        #region Constructors

        protected DynamicEntityState(ISystemContext systemContext, Func<NodeId> nodeIdGenerator, NodeState parent, IDataEntity entity)
            : base(systemContext, nodeIdGenerator, parent, entity)
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Creates a new property.
        /// </summary>
        /// <remarks>
        /// Allows properties to be customized by sub-classes.
        /// </remarks>
        protected override void CreateProperties()
        {
            // The base properties are created first, so they exist even when the type check below
            // throws.
            base.CreateProperties();
            // The pattern match both checks the type and binds the entity; any other entity type
            // throws InvalidOperationException.
            if (!(Entity is IDynamicDataEntity sampledUnitValue))
            {
                throw new InvalidOperationException(
                    "Cannot create dynamic entity state from an entity which is not a dynamic data entity.");
            }
            // Without sampling settings no sampling properties are added.
            if (sampledUnitValue.Sampling != null)
            {
                ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings.ISamplingSettings sampling = sampledUnitValue.Sampling;
                // The mode is stored as its localized string; rate and bandwidth are stored as
                // Float, and the bandwidth unit is stored by its name.
                StateHelper.CreateProperty(this, NodeIdGenerator, "SamplingType",
                    sampling.Mode.ToLocalizedString(), DataTypeIds.String);
                StateHelper.CreateProperty(this, NodeIdGenerator, "SamplingRate", sampling.Rate,
                    DataTypeIds.Float);
                StateHelper.CreateProperty(this, NodeIdGenerator, "SamplingBandwidth", sampling.BandwidthPhysicalValue.Value,
                    DataTypeIds.Float);
                StateHelper.CreateProperty(this, NodeIdGenerator, "SamplingUnit", sampling.BandwidthPhysicalValue.Unit.Name,
                    DataTypeIds.String);
            }
        }

        #endregion
    }
}
