using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public abstract class DocumentController<T> : IDocumentController, IDataEntityItemsConsumer<ILantariaDataItem>
        where T : class, IConfigurationNode
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("Client.Scope.DocumentController");

        private readonly List<IDataEntityItemCollection> m_itemCollections = new List<IDataEntityItemCollection>();

        public event EventHandler<DocumentController<T>, EventArgs<IDataEntityItemCollection>> EntityAdded;

        public event EventHandler<IDocumentController, EventArgs<DateTime>> DataUpdateTimeChanged;

        public abstract event EventHandler<IDocumentController, EventArgs<bool>> ConnectionStateChanged;

        public T ConfigurationNode { get; private set; }

        public bool Started { get; private set; }

        public virtual bool SupportsConnectionStateEvent
        {
            get { return false; }
        }

        public virtual bool SupportsDataUpdateTimeEvent
        {
            get { return false; }
        }

        public abstract IDataInterface DataInterface { get; }

        public virtual string ConnectionStatusText
        {
            get { return string.Empty; }
        }

        protected DocumentController(T configurationNode)
        {
            ConfigurationNode = configurationNode ?? throw new ArgumentNullException("configurationNode");
        }

        public abstract IEnumerable<IDataEntity> GetRequiredDataEntities();

        public void Start()
        {
            if (Started)
            {
                return;
            }

            var dataManager = CoreManager.Instance.ScopeDataManager;
            foreach (var itemCollection in dataManager.AddEntities(null, GetRequiredDataEntities().Cast<ILantariaEntity>().ToArray()))
            {
                itemCollection.RegisterDataEntityItemConsumer(this);
                m_itemCollections.Add(itemCollection);
                EntityAdded?.Invoke(this, new EventArgs<IDataEntityItemCollection>(itemCollection));
            }

            if (!dataManager.Started)
            {
                dataManager.Start();
            }

            OnStarting();
            Started = true;
        }

        public void Stop()
        {
            if (!Started)
            {
                return;
            }

            OnStopping();

            foreach (var itemCollection in m_itemCollections)
            {
                itemCollection.UnregisterDataEntityItemConsumer(this);
            }

            m_itemCollections.Clear();
            var dataManager = CoreManager.Instance.ScopeDataManager;
            dataManager.RemoveEntities(GetRequiredDataEntities().Cast<ILantariaEntity>().ToArray());
            Started = false;
        }

        protected virtual void OnStarting()
        {
        }

        protected virtual void OnStopping()
        {
        }

        protected abstract void NotifyConnectionStateChanged(bool connected);

        public bool CanAcceptMoreChanges()
        {
            return true;
        }

        public void HandleDataItemsChanges(object source, IEnumerable<ILantariaDataItem> addedItems, IEnumerable<ILantariaDataItem> removedItems, IEnumerable<ILantariaDataItem> updatedItems)
        {
            var items = addedItems?.ToArray();
            if (items == null || items.Length == 0)
            {
                return;
            }

            DataUpdateTimeChanged?.Invoke(this, new EventArgs<DateTime>(items.Max(i => i.Identifier.TimeStamp)));
        }

        public virtual void Dispose()
        {
            try
            {
                Stop();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Failed to stop the document controller");
            }
        }
    }
}
