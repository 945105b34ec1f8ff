/*
 * Collects context-menu entries for related entities from a static list of pluggable factories.
 * Factories are registered with a unique Identifier, and GetRelatedEntitiesContextMenuItems asks
 * each factory in registration order, streaming their items as one sequence. Each entry is a
 * RelatedEntitiesContextMenuItem that holds a display name, the source entity and the entities it
 * leads to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public static class DataEntityContextMenuProvider
    {
        /// <summary>
        /// Static, so it is shared by all callers for the life of the process and keeps
        /// registration order.
        /// </summary>
        private static readonly List<IRelatedEntitiesContextMenuItemFactory> _relatedEntitiesContextMenuItemFactories = new List<IRelatedEntitiesContextMenuItemFactory>();

        public static void RegisterRelatedEntitiesContextMenuItemFactory(IRelatedEntitiesContextMenuItemFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            // Duplicates are detected by Identifier equality, not by instance, so two different
            // factory objects with the same identifier are refused.
            if (_relatedEntitiesContextMenuItemFactories.Any(f => f.Identifier.Equals(factory.Identifier)))
            {
                throw new ArgumentException(@"A factory with the same identifier is already registerd.", nameof(factory));
            }

            _relatedEntitiesContextMenuItemFactories.Add(factory);
        }

        /// <summary>
        /// As an iterator, nothing here runs, not even the null checks, until the result is first
        /// enumerated.
        /// </summary>
        public static IEnumerable<RelatedEntitiesContextMenuItem> GetRelatedEntitiesContextMenuItems(
            ILantariaEntity entity, LantariaConfiguration activeConfiguration)
        {
            if (entity == null)
            {
                throw new ArgumentNullException(nameof(entity));
            }

            if (activeConfiguration == null)
            {
                throw new ArgumentNullException(nameof(activeConfiguration));
            }

            var noMenuitems = true;

            foreach (var factory in _relatedEntitiesContextMenuItemFactories)
            {
                foreach (var item in factory.GetRelatedEntitiesContextMenuItems(entity, activeConfiguration))
                {
                    noMenuitems = false;
                    yield return item;
                }
            }

            // Reached only if the caller enumerates to the end; the warning is logged when no
            // factory yielded anything, including when no factories are registered.
            if (noMenuitems)
            {
                _logger.Warning(@"No specialized ContextMenuItems found for '{0}'", entity.EntityName);
            }
        }

        private static readonly Logger _logger = LoggerProvider.GetLogger(@"DataEntityContextMenuProvider");
    }

    /// <summary>
    /// All three constructor arguments must be non-null, though the related sequence may be empty;
    /// the properties have no setters.
    /// </summary>
    public sealed class RelatedEntitiesContextMenuItem
    {
        public string Name { get; }
        public IDataEntity SourceDataEntity { get; }
        public IEnumerable<IDataEntity> RelatedDataEntities { get; }

        public RelatedEntitiesContextMenuItem(string name, IDataEntity sourceDataEntity, IEnumerable<IDataEntity> relatedDataEntities)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (sourceDataEntity == null)
            {
                throw new ArgumentNullException(nameof(sourceDataEntity));
            }

            if (relatedDataEntities == null)
            {
                throw new ArgumentNullException(nameof(relatedDataEntities));
            }

            Name = name;
            SourceDataEntity = sourceDataEntity;
            RelatedDataEntities = relatedDataEntities;
        }
    }

 

}
