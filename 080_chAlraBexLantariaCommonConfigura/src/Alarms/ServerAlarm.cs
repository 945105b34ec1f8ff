using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    /// Class representing a server alarm.
    /// </summary>
    public abstract class ServerAlarm : ConfigurationNode, IAlarm
    {
        #region Persistence

        /// <summary>
        /// Persistance definition.
        /// </summary>
        public static readonly PersistedElementDefinition<ServerAlarm> PersistanceDefinition = new
             PersistedElementDefinition<ServerAlarm>("EC7E83DE-1597-4463-8783-2A4C522E9A33",
                new[]
                {
                new ObjectDefinition<ServerAlarm, bool>(
                    "{70C9D73B-E202-4fa1-87A3-D4374C25C708}", alarm => alarm.IsEventGenerationDisabled,
                    (alarm, b) => alarm.IsEventGenerationDisabled = b),
                }, ConfigurationNode.PersistanceDefinition);

        /// <summary>
        /// Gets the persistence definition of the Element
        /// </summary>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion Persistence

        #region IAlarm members

        /// <summary>
        /// Gets DataEntity.
        /// </summary>
        [DependsOnProperty("Parent")]
        public DataEntity DataEntity => GetValue<DataEntity>();

        /// <summary>
        /// Gets DataEntity.
        /// </summary>
        IDataEntity IAlarm.DataEntity => DataEntity;

        /// <summary>
        /// Gets the alarm category.
        /// </summary>
        public AlarmCategory Category => AlarmCategory.Server;

        /// <summary>
        /// Gets the alarm event generation status.
        /// </summary>
        public bool IsEventGenerationDisabled { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance is a single alarm or a group of alarms
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is single alarm; otherwise, <see langword="false" />.
        /// </value>
        public abstract bool IsSingleAlarm { get; }

        /// <summary>
        /// Gets the configured severity level change event entity.
        /// </summary>
        /// <value>
        /// The configured severity level change event entity.
        /// </value>
        public abstract ILantariaAlarmEventEntity SeverityLevelChangeEvent { get; }
        #endregion IAlarm members

        #region Constructors & destructor

        /// <summary>
        /// Initializes a new instance of ServerAlarm class.
        /// </summary>
        protected ServerAlarm()
        {
            // New alarms start with event generation disabled. It has to be enabled explicitly.
            this.IsEventGenerationDisabled = true;
        }

        /// <summary>
        /// Initializes a new instance of ServerAlarm class.
        /// </summary>
        /// <param name="id">The unique id of the alarm.</param>
        protected ServerAlarm(System.Guid id) : base(id)
        {
            // When loading, this default applies until the persisted IsEventGenerationDisabled
            // value is assigned through its setter.
            this.IsEventGenerationDisabled = true;
        }

        #endregion Constructors & destructor

        #region ConfigurationNode overloads

        /// <summary>
        /// Copies properties' values from the source node into this node.
        /// </summary>
        /// <param name="sourceNode">The source node.</param>
        /// <param name="cloneManager">The clone manager.</param>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // The ConfigurationNode state is copied first, and the alarm flags afterwards. A
            // source that is not a ServerAlarm contributes only the base state.
            base.CopyFrom(sourceNode, cloneManager);

            var sourceAlarm = sourceNode as ServerAlarm;
            if (sourceAlarm != null)
            {
                // IsDisabled is copied alongside IsEventGenerationDisabled, so a copied alarm
                // keeps both its enabled state and its event generation state from the source.
                this.IsDisabled = sourceAlarm.IsDisabled;
                this.IsEventGenerationDisabled = sourceAlarm.IsEventGenerationDisabled;
            }
        }

        /// <summary>
        /// Populate the list with alarms children nodes.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        #endregion ConfigurationNode overloads
        #region Method overloads

        /// <summary>
        /// Checks if the data entity instance is of the reference data entity type expected by this alarm.
        /// </summary>
        /// <param name="entity">The data entity.</param>
        /// <exception cref="System.NotSupportedException">If the source data entity type is not the expected type.</exception>
        protected virtual void CheckDataEntity(DataEntity entity)
        {
        }

        #endregion Method overloads
    }
}
