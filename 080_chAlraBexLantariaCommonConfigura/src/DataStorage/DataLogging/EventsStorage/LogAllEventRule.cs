/*
 * Defines an event logging rule type with no settings of its own. It only registers a persistence
 * definition chained to EventsLoggingRule, so everything it stores comes from that base type.
 * Loading goes through the protected Guid constructor, and new rules are created with the public
 * parameterless one.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging.EventsStorage
{
    public class LogAllEventRule : EventsLoggingRule
    {
        #region Public Fields
        /// <summary>
        /// The factory calls the protected Guid constructor when a stored rule is loaded.
        /// </summary>
        public static readonly PersistedElementDefinition<LogAllEventRule> PersistanceDefinition =
            new PersistedElementDefinition<LogAllEventRule>("9CF493E2-4687-424f-9DBA-F2788EF81B5E",
                    id => new LogAllEventRule(id),
                                                                        PersistanceDefinition: EventsLoggingRule.PersistanceDefinition);
        #endregion Public Fields

        #region Public Properties

        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion Public Properties

        #region Constructors 

        public LogAllEventRule()
        { }

        protected LogAllEventRule(Guid id)
            : base(id)
        { }
        #endregion Constructors 
    }
}
