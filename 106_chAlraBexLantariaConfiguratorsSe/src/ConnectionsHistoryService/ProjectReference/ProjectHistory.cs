/*
 * The persisted list of recently used projects, split into file, device and server references,
 * each held in a SortedSet ordered by the references' own CompareTo. The persistence definition
 * reads each set through its getter and fills or trims it through Add and Remove. Loading
 * therefore passes through the same ordering and duplicate rules as code that adds entries at
 * runtime.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConnectionsHistoryService.ProjectReference
{
    public class ProjectHistory : IDefinedObject, IDefinitionCapableObject
    {
        /// <summary>
        /// Each collection gets add and remove delegates. Add silently skips an item that compares
        /// equal to one already present.
        /// </summary>
        public static readonly PersistedElementDefinition<ProjectHistory> PersistanceDefinition = new PersistedElementDefinition<ProjectHistory>("ProjectHistory",
            new IPropertyDefinition<ProjectHistory>[]
            {
                new CollectionDefinition<ProjectHistory, FileProjectReference>("FileProjectReferences",
                    n => n.FileProjectReferences,
                    (n, v) => n.FileProjectReferences.Add(v),
                    (n, v) => n.FileProjectReferences.Remove(v)),
                new CollectionDefinition<ProjectHistory, DeviceProjectReference>("DeviceProjectReferences",
                    n => n.DeviceProjectReferences,
                    (n, v) => n.DeviceProjectReferences.Add(v),
                    (n, v) => n.DeviceProjectReferences.Remove(v)),
                new CollectionDefinition<ProjectHistory, ServerProjectReference>("ServerProjectReferences",
                    n => n.ServerProjectReferences,
                    (n, v) => n.ServerProjectReferences.Add(v),
                    (n, v) => n.ServerProjectReferences.Remove(v))
            },
            () => new ProjectHistory());
        public IElementDefinition ElementDefinition => PersistanceDefinition;
        /// <summary>
        /// Ordered with the earliest LastUsed first; the set instance never changes, only its
        /// contents do.
        /// </summary>
        public SortedSet<FileProjectReference> FileProjectReferences { get; } = new SortedSet<FileProjectReference>();

        /// <summary>
        /// SortedSet.Remove also finds items through CompareTo, so removing a device reference
        /// needs the stored entry's LastUsed as well as its Guid; a matching Guid alone is not
        /// enough.
        /// </summary>
        public SortedSet<DeviceProjectReference> DeviceProjectReferences { get; } = new SortedSet<DeviceProjectReference>();

        public SortedSet<ServerProjectReference> ServerProjectReferences { get; } = new SortedSet<ServerProjectReference>();

        public ProjectHistory()
        {
        }
    }
}
