using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Interface for DMS XTran extraction data entity parents
    /// </summary>
    public interface IDmsXtranExtractionParent : IConfigurationNode
    {
        /// <summary>
        /// Gets the parent type
        /// </summary>
        DmsXtranExtractionParentType ParentType { get; }

        /// <summary>
        /// Gets the processing block
        /// </summary>
        DmsXtranProcessingBlock ProcessingBlock { get; }

        /// <summary>
        /// Adds the entities of type TEntity under this parent to the given dictionary, keyed by
        /// Guid.
        /// </summary>
        void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities) where TEntity : class, IDataEntity;
    }
}
