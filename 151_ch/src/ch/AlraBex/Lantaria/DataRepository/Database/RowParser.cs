using System.Data;

using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    /// <summary>
    /// This Abstract class defines the method to parse a row.
    /// </summary>
    internal abstract class RowParser : IRowParser
    {
        /// <summary>
        /// Parsers look up event definitions here, keyed by definition id and configuration node
        /// id.
        /// </summary>
        protected readonly EventEntityCache m_eventEntityCache;

        /// <summary>
        /// Parse a row of an IDataReader and return an event item corresponding to the row data.
        /// </summary>
        /// <typeparam name="TItem"></typeparam>
        /// <param name="reader"></param>
        /// <returns></returns>
        public abstract TItem ParseRow<TItem>(IDataReader reader)
            where TItem : class, ILantariaItem;

        protected RowParser(EventEntityCache eventEntityCache)
        {
            if (eventEntityCache == null)
            {
                throw new System.ArgumentNullException(ReadOnlyStrings.PARAMETER_EVENT_ENTITY_CACHE);
            }

            m_eventEntityCache = eventEntityCache;
        }

        /// <summary>
        /// Returns null both when the cache has no entity for the identifier and when the entity is
        /// not a TEntity, so callers must check for null.
        /// </summary>
        protected TEntity GetEventEntity<TEntity>(ILantariaEventEntityIdentifier identifier) where TEntity : class, ILantariaEventEntity
        {
            return m_eventEntityCache.GetEntity(identifier.DefinitionId, identifier.ConfigurationNodeId) as TEntity;
        }
    }
}
