/*
 * Abstract base for history entries; it holds the time an entry was last used and persists it
 * under the name LastUsed. Every new instance is stamped with the environment's current time, and
 * FlagAsUsed stamps it again.
 */
using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConnectionsHistoryService.ProjectReference
{
    public abstract class ProjectReference : IDefinedObject, IDefinitionCapableObject
    {
        public static readonly PersistedElementDefinition<ProjectReference> PersistanceDefinition = new PersistedElementDefinition<ProjectReference>("ProjectReference",
            new IPropertyDefinition<ProjectReference>[]
            {
                new ObjectDefinition<ProjectReference,DateTime>("LastUsed",
                    n => n.LastUsed,
                    (n,v) => n.LastUsed = v)
            }
        );
        public virtual IElementDefinition ElementDefinition => PersistanceDefinition;
        public DateTime LastUsed { get; set; }

        protected ProjectReference()
        {
            this.FlagAsUsed();
        }

        /// <summary>
        /// A SortedSet places an item by this value when the item is added, so restamping an entry
        /// that is already in ProjectHistory does not move it there.
        /// </summary>
        public void FlagAsUsed()
        {
            this.LastUsed = LantariaEnvironment.Instance.Now;
        }
    }
}
