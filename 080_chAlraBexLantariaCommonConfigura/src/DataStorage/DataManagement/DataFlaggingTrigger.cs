/*
 * Describes a data-flagging trigger as a state entity plus a list of Guid values, and registers
 * how both are persisted. The static definition reads and writes the state entity directly and
 * rebuilds the value list item by item through Add and Remove.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;


namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
    public class DataFlaggingTrigger : IDefinedObject, IDefinitionCapableObject
    {
        public static readonly PersistedElementDefinition<DataFlaggingTrigger> PersistanceDefinition;

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        public ILantariaStateEntity StateEntity { get; set; }

        public IList<Guid> TriggeringValues { get; set; }

        public DataFlaggingTrigger()
        {
            // Starts with an empty list so the persistence factory, which creates instances
            // through this constructor, can add values one at a time.
            TriggeringValues = new List<Guid>();
        }

        public DataFlaggingTrigger(ILantariaStateEntity stateEntity, IEnumerable<Guid> triggeringValues) 
        {
            StateEntity = stateEntity;
            // ToList copies the incoming values into a new list, so later changes to the source
            // sequence don't reach the trigger; a null sequence throws ArgumentNullException.
            TriggeringValues = triggeringValues.ToList();
        }

        static DataFlaggingTrigger()
        {
            PersistanceDefinition = new PersistedElementDefinition<DataFlaggingTrigger>("DataFlaggingTrigger",
                new IPropertyDefinition<DataFlaggingTrigger>[]
                    {
                        new ObjectDefinition<DataFlaggingTrigger, ILantariaStateEntity>("StateEntity", n => n.StateEntity, (n, v) => n.StateEntity = v, false),
                        new CollectionDefinition<DataFlaggingTrigger, Guid>("TriggeringValues", n => n.TriggeringValues, (n, v) => n.TriggeringValues.Add(v), (n, v) => n.TriggeringValues.Remove(v)),
                    },
                () => new DataFlaggingTrigger());
        }
    }
}
