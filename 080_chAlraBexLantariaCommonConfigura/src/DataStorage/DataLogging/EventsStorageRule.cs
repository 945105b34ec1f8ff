/*
 * Base type for the storage rules held in an events storage group's Rules collection. It places
 * each rule in the data storage view, reports no child nodes, and copies only the disabled flag
 * when a rule is cloned. It also provides a short display name from resources, with a fallback. By
 * default a rule uses no data, event or state entities; subclasses override those properties to
 * list what they use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
    /// <summary>
    /// Base class of EventRule
    /// </summary>
    public abstract class EventsStorageRule : ConfigurationNode
    {
        /// <summary>
        /// Only the chained ConfigurationNode members are stored at this level.
        /// </summary>
        public static readonly PersistedElementDefinition<EventsStorageRule> PersistanceDefinition =
            new PersistedElementDefinition<EventsStorageRule>("98C9DDEA-212E-463c-92E3-B3381082BB63",
                                                                        PersistanceDefinition: ConfigurationNode.PersistanceDefinition);
        #region Public Properties
        public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;
        /// <summary>
        /// Concrete parent(<see cref="EventsStorageGroupBase"/>).
        /// Useful for further configurations thats depends on specific parent type
        /// </summary>
        [DependsOnProperty("Parent")]
        public EventsStorageGroupBase Group => GetValue<EventsStorageGroupBase>();

        /// <summary>
        /// The value is looked up under the key ShortTypeName in the resources tied to the runtime
        /// type. If the resource is missing, or the manifest does not exist, it falls back to the
        /// type name plus "Short", so LogAllEventRule gives "LogAllEventRuleShort".
        /// </summary>
        public virtual string ShortTypeName
        {
            get
            {
                string displayName = null;
                try
                {
                    var resman = new ResourceManager(GetType());
                    displayName = resman.GetString("ShortTypeName");

                }
                catch (MissingManifestResourceException)
                { }

                if (displayName == null)
                {
                    displayName = GetType().Name + "Short";
                }

                return displayName;
            }
        }

        /// <summary>
        /// Each call returns a new empty array, so callers can enumerate without a null check.
        /// </summary>
        public virtual IEnumerable<IDataEntity> UsedDataEntities { get { return new IDataEntity[0]; } }

        public virtual IEnumerable<ILantariaEventEntity> UsedEventEntities { get { return new ILantariaEventEntity[0]; } }

        public virtual IEnumerable<ILantariaStateEntity> UsedStateEntities { get { return new ILantariaStateEntity[0]; } }

        #endregion Public Properties

        #region Constructors
        protected EventsStorageRule()
        { }

        protected EventsStorageRule(Guid id)
            : base(id)
        { }
        #endregion Constructors

        #region Public Methods
        public override void GetViews(List<ConfigurationView> views)
        {
            if (!views.Contains(ConfigurationView.DataStorage))
            {
                views.Add(ConfigurationView.DataStorage);
            }
            base.GetViews(views);
        }
        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Rules are leaf nodes, so tree walks stop here.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // there is no child in this implementation
        }

        /// <summary>
        /// EventRule base class belongs to the data storage view
        /// </summary>
        protected override bool IsInView(ConfigurationView view)
        {
            // an instance of event rule is in the data storage view
            if (view.Equals(ConfigurationView.DataStorage))
            {
                return true;
            }
            return base.IsInView(view);
        }

        /// <summary>
        /// Only IsDisabled is copied at this level, after the base copy.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            var rule = sourceNode as EventsStorageRule;
            if (rule != null)
            {
                IsDisabled = rule.IsDisabled;
            }
        }
        #endregion Protected Methods
    }
}
