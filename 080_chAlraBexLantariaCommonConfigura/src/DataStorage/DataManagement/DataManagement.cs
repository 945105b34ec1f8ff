/*
 * Represents the data-management node of the configuration, which owns three item collections:
 * offline data storages, data purges and database backups. Both constructors create the
 * collections empty, and only this class can replace them; callers change only their contents. The
 * node reports itself in the DataStorage view, lists the collection items as its children, drops
 * an item when that item is removed, and copies all three collections as clones obtained through
 * the clone manager. A static definition persists the three collections under the element name
 * DataManagement, and a static folder-path check is shared with a validation attribute.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement
{
    public class DataManagement : ConfigurationNode
    {
        #region ConfigurationNode overrides

        protected override ConfigurationNodeType NodeType
        {
            get { return ConfigurationNodeTypeProvider.DataManagement; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        [DependsOnProperty("Parent")]
        public LantariaConfiguration Configuration
        {
            // Derived from the Parent property, as the attribute declares; there is no setter.
            get { return GetValue<LantariaConfiguration>("Configuration"); }
        }

        public override string Name
        {
            get 
            {
                // The display name always comes from the system node resource text, and the setter
                // discards assignments, so renaming this node has no effect.
                return GetSystemNodeResourceString(SystemDefinedConfigurationNodeProvider.DataManagement, 
                    nameof(ConfigurationNode.Name)); 
            }
            set
            {
                //do nothing
            }
        }

        #endregion

        #region Properties
        public virtual ItemCollection<OfflineDataStorage> OfflineDataStorageCollection
        {
            get { return GetValue<ItemCollection<OfflineDataStorage>>("OfflineDataStorageCollection"); }
            // Private, so the collection objects are only set in Initialize; the persistence
            // definition fills them through Add and Remove.
            private set { SetValue(value, "OfflineDataStorageCollection"); }
        }

        public virtual ItemCollection<DataPurge> DataPurgeCollection
        {
            get { return GetValue<ItemCollection<DataPurge>>("DataPurgeCollection"); }
            private set { SetValue(value, "DataPurgeCollection"); }
        }

        public virtual ItemCollection<DatabaseBackup> DatabaseBackupCollection
        {
            get { return GetValue<ItemCollection<DatabaseBackup>>("DatabaseBackupCollection"); }
            private set { SetValue(value, "DatabaseBackupCollection"); }
        }

        #endregion

        #region Constructors
        public DataManagement()
        {
            Initialize();
        }

        public DataManagement(Guid id)
            : base(id)
        {
            Initialize();
        }
        #endregion

        #region ConfigurationNode overrides
        public override void GetViews(List<ConfigurationView> views)
        {
            // The Contains check keeps DataStorage from being listed twice when several nodes add
            // it to the same list.
            if(!views.Contains(ConfigurationView.DataStorage))
                views.Add(ConfigurationView.DataStorage);
            base.GetViews(views);
        }

        /// <summary>
        /// Checks if the given directory path is a valid folder path.
        /// </summary>
        /// <param name="directoryPath">A user-entered directory path.</param>
        public static bool IsValidFolderPath(string directoryPath)
        {
            // A null path returns false without reaching PathEx.
            if (directoryPath != null) {
                // The substitution runs first, so PathEx checks the rewritten text rather than the
                // raw input.
                directoryPath = directoryPath.Replace(@"…", @"…".TrimStart('<').TrimEnd('>'));
                return PathEx.IsValidFolderPath(directoryPath, false);
            }
            return false;
        }

        public override void RemoveReference(ConfigurationNode objToRemove, List<ConfigurationNode> modifiedObjects)
        {
            // Set when any of the three collections held the removed node by its Id, so this node
            // is added to modifiedObjects at most once, and only if it isn't there yet.
            bool dirty = false;

            var de = objToRemove as OfflineDataStorage;
            if (de != null && OfflineDataStorageCollection.Contains(de.Id))
            {
                OfflineDataStorageCollection.Remove(de);
                dirty = true;
            }

            var dp = objToRemove as DataPurge;
            if (dp != null && DataPurgeCollection.Contains(dp.Id))
            {
                DataPurgeCollection.Remove(dp);
                dirty = true;
            }

            var db = objToRemove as DatabaseBackup;
            if(db != null && DatabaseBackupCollection.Contains(db.Id))
            {
                DatabaseBackupCollection.Remove(db);
                dirty = true;
            }

            if (dirty && !modifiedObjects.Contains(this))
                modifiedObjects.Add(this);

            // The base class still handles its own references after this node's collections have
            // been cleaned.
            base.RemoveReference(objToRemove, modifiedObjects);
        }

        protected override void GetChildren(List<IConfigurationNode> children)
        {
            // Children are listed in a fixed order: offline storages, then purges, then backups.
            children.AddRange(OfflineDataStorageCollection);
            children.AddRange(DataPurgeCollection);
            children.AddRange(DatabaseBackupCollection);
        }

        protected override bool IsInView(ConfigurationView view)
        {
            if (view.Equals(ConfigurationView.DataStorage))
                return true;
            return base.IsInView(view);
        }
        #endregion

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            // Base state is copied first; the collections then receive clones from the clone
            // manager rather than the source's own items, appended to whatever they already hold.
            base.CopyFrom(sourceNode, cloneManager);

            var dataManagementSource = sourceNode as DataManagement;
            if (dataManagementSource != null)
            {
                
                foreach (var offlineDataStorage in dataManagementSource.OfflineDataStorageCollection)
                    OfflineDataStorageCollection.Add(cloneManager.GetClone(offlineDataStorage));

                foreach (var dataPurge in dataManagementSource.DataPurgeCollection)
                    DataPurgeCollection.Add(cloneManager.GetClone(dataPurge));

                foreach (var offlineDataStorage in dataManagementSource.DatabaseBackupCollection)
                    DatabaseBackupCollection.Add(cloneManager.GetClone(offlineDataStorage));
            }
        }

        private void Initialize()
        {
            OfflineDataStorageCollection = new ItemCollection<OfflineDataStorage>();
            DataPurgeCollection = new ItemCollection<DataPurge>();
            DatabaseBackupCollection = new ItemCollection<DatabaseBackup>();
        }


        #region Persistance

        public static readonly PersistedElementDefinition<DataManagement> PersistanceDefinition;

        static DataManagement()
        {
            // The factory passes the stored id to the Guid constructor, so a loaded node keeps its
            // identity and starts with empty collections that the three collection definitions
            // then fill; the base definition and the names Configuration and Parent are passed
            // along with them.
            PersistanceDefinition = new PersistedElementDefinition<DataManagement>(
                "DataManagement",
                new IPropertyDefinition<DataManagement>[]
                    {
                        new CollectionDefinition<DataManagement, OfflineDataStorage>("OfflineDataStorageCollection", n => n.OfflineDataStorageCollection, (n, v) => n.OfflineDataStorageCollection.Add(v), (n, v) => n.OfflineDataStorageCollection.Remove(v)),
                        new CollectionDefinition<DataManagement, DataPurge>("DataPurgeCollection", n => n.DataPurgeCollection, (n, v) => n.DataPurgeCollection.Add(v), (n, v) => n.DataPurgeCollection.Remove(v)),
                        new CollectionDefinition<DataManagement, DatabaseBackup>("DatabaseBackupCollection", n => n.DatabaseBackupCollection, (n, v) => n.DatabaseBackupCollection.Add(v), (n, v) => n.DatabaseBackupCollection.Remove(v)),
                    },
                id => new DataManagement(id), ConfigurationNode.PersistanceDefinition, new[] { "Configuration", "Parent" });
        }
        #endregion
    }
}
