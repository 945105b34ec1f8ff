using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    /// <summary>
    /// Common contract for hydro configuration nodes that own data entities, such as layers and
    /// probes.
    /// </summary>
    public interface IHydroDataEntityParent : IConfigurationNode, ILantariaCloneable, IConfigurationSerializationReferenceable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable
    {
        /// <summary>
        /// Node type of the inner element this parent wraps, kept apart from the parent's own node
        /// type.
        /// </summary>
        ConfigurationNodeType InnerNodeType { get; }

        /// <summary>
        /// Gets the point.
        /// </summary>
        IPoint Point { get; }

        /// <summary>
        /// Gets the point count.
        /// </summary>
        int PointCount { get; }

        /// <summary>
        /// Gets the sources entities.
        /// </summary>
        IEnumerable<ILantariaEntity> SourcesEntities { get; }      

        /// <summary>
        /// Gets the entities.
        /// </summary>
        /// <param name="entities">The entities.</param>
        void GetEntities<T>(Dictionary<Guid, T> entities) where T : class, IDataEntity;

        /// <summary>
        /// Gets the processing block.
        /// </summary>
        HydroProcessingBlockBase GetProcessingBlock();

        /// <summary>
        /// Gets the speed reference.
        /// </summary>
        IScalarDataEntity GetSpeedReference();

        /// <summary>
        /// Gets the sampling settings.
        /// </summary>
        ISamplingSettings GetSamplingSettings();

        /// <summary>
        /// Gets the sampling duration.
        /// </summary>
        PhysicalValue GetSamplingDuration();
    }
}
