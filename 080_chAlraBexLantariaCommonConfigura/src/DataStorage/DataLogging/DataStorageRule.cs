/*
 * Defines the abstract base for a storage rule that sits inside a data-logging group. It adds no
 * persisted properties of its own: its "loggingRule" element definition only extends the base
 * node's definition. The group is read from the generic "Parent" value and reported as the rule's
 * only parent, while the rule reports no children. Subclasses may override the display name and
 * the lists of data, event and state entities they use, which are empty by default.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging
{
    using System;
    using System.Collections.Generic;
    using System.Resources;

    using DataEntities;
    using Items.Events;
    using Items.States;
    using ObjectDefinition.PropertyDefinition;
    using Lantaria.Persistance.Definitions;
    using CloneManager;

    public abstract class DataStorageRule : ConfigurationNode
    {
        #region Static Fields

        public static readonly PersistedElementDefinition<DataStorageRule> PersistanceDefinition;

        #endregion Static Fields

        #region Constructors

        static DataStorageRule()
        {
            // Start Definitions
            const string ElementName = "loggingRule";
            // Empty array: subclasses or the base definition supply whatever is stored.
            IPropertyDefinition<DataStorageRule>[] properties = { };

            PersistanceDefinition = new PersistedElementDefinition<DataStorageRule>(ElementName, properties, ConfigurationNode.PersistanceDefinition);
            // End Definitions
        }

        protected DataStorageRule()
        {
        }

        protected DataStorageRule(Guid id)
            : base(id)
        {
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Returns whatever node is stored as "Parent", cast to a group.
        /// </summary>
        [DependsOnProperty("Parent")]
        public DataStorageGroupBase Group
        {
            get
            {
                return this.GetValue<DataStorageGroupBase>("Parent");
            }
        }

        /// <summary>
        /// Looks for an "ActionShortName" string in the resources tied to the concrete type. A
        /// missing manifest resource is ignored, and a null result falls back to the type name plus
        /// a fixed suffix, so the property never returns null.
        /// </summary>
        public virtual string ShortTypeName
        {
            get
            {
                string typeName = null;
                try
                {
                    var rm = new ResourceManager(this.GetType());
                    typeName = rm.GetString("ActionShortName");
                }
                catch (MissingManifestResourceException)
                {
                }
                if (typeName == null)
                {
                    typeName = this.GetType().Name + "Rull";
                }
                return typeName;
            }
        }

        /// <summary>
        /// Default is an empty array; rules that read data entities override this.
        /// </summary>
        public virtual IEnumerable<IDataEntity> UsedDataEntities
        {
            get
            {
                return new IDataEntity[] { };
            }
        }

        public virtual IEnumerable<ILantariaEventEntity> UsedEventEntities
        {
            get
            {
                return new ILantariaEventEntity[] { };
            }
        }

        public virtual IEnumerable<ILantariaStateEntity> UsedStateEntities
        {
            get
            {
                return new ILantariaStateEntity[] { };
            }
        }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        #endregion Properties

        #region Methods

        public override void GetViews(List<ConfigurationView> views)
        {
            if (!views.Contains(ConfigurationView.DataStorage))
            {
                views.Add(ConfigurationView.DataStorage);
            }
            base.GetViews(views);
        }

        /// <summary>
        /// A rule has no child nodes.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // Adds the group even when it is null; no check is made here.
            parents.Add(this.Group);
        }

        protected override bool IsInView(ConfigurationView view)
        {
            // Always true for the data-storage view; other views are left to the base.
            return view.Equals(ConfigurationView.DataStorage) || base.IsInView(view);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var sourceObj = sourceNode as DataStorageRule;
            if (sourceObj != null)
            {
                // Only the disabled flag is copied here; subclasses copy their own settings.
                this.IsDisabled = sourceObj.IsDisabled;
            }
        }

        #endregion Methods
    }
}
