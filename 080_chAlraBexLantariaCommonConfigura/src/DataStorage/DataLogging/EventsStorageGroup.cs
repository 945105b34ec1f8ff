/*
 * A concrete storage group that holds a list of alarm or event entities. Its persistence
 * definition adds that entity list to what EventsStorageGroupBase already stores. The base class
 * creates the list and handles validation, copying and reference removal.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
    /// <summary>
    /// Container grouping multiple alarms and events to be stored together
    /// </summary>
    public class EventsStorageGroup : EventsStorageGroupBase
    {
        /// <summary>
        /// The entity collection entry adds or removes entities one at a time on the Entities list.
        /// The Guid factory is used when loading.
        /// </summary>
        public static readonly PersistedElementDefinition<EventsStorageGroup> PersistanceDefinition = 
            new PersistedElementDefinition<EventsStorageGroup>("FC2A1800-F85B-4000-8469-B7E3801023AE",
            new CollectionDefinition<EventsStorageGroup, ILantariaEventEntity>("d7cf82cc-bb99-41d5-a643-f72556403607",
                n => n.Entities,
                (n, v) => n.Entities.Add(v),
                (n, v) => n.Entities.Remove(v)),
            id => new EventsStorageGroup(id),
            PersistanceDefinition: EventsStorageGroupBase.PersistanceDefinition);

        /// <summary>
        /// Alarm states or events stored by this group
        /// </summary>
        public override List<ILantariaEventEntity> Entities { get; protected set; }
        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The base constructor creates Entities and Rules, so both are non-null after either
        /// constructor.
        /// </summary>
        public EventsStorageGroup()
        { }

        protected EventsStorageGroup(Guid id)
            : base(id)
        { }
    }
}
