using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Core;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public partial class MimicDocumentArea
    {
        private void AddDataEntitiesToDataManager(IEnumerable<IMimicRuntimeComponent> runtimeComponents)
        {
            _dataEntityItemCollectionsLock.EnterWriteLock();

            try
            {
                var dataManager = MimicCoreManager.Instance.MimicDataManager;
                _dataEntityItemCollectionToRuntimeComponents = new Dictionary<IDataEntityItemCollection, List<IMimicRuntimeComponent>>();

                foreach (var runtimeComponent in runtimeComponents)
                {
                    if (!(runtimeComponent is IMimicDataEntitiesSubscriber dataEntitiesSubscriber) || dataEntitiesSubscriber.DataEntities == null)
                    {
                        continue;
                    }

                    foreach (var dataEntity in dataEntitiesSubscriber.DataEntities.Where(e => e != null))
                    {
                        _usedDataEntities.Add(dataEntity);

                        foreach (var itemCollection in dataManager.AddEntities(null, dataEntity))
                        {
                            RegisterItemCollectionForRuntimeComponent(itemCollection, runtimeComponent);
                        }
                    }
                }
            }
            finally
            {
                _dataEntityItemCollectionsLock.ExitWriteLock();
            }
        }

        private void AddEventEntitiesToDataManager(IEnumerable<IMimicRuntimeComponent> runtimeComponents)
        {
            _dataEntityItemCollectionsLock.EnterWriteLock();

            try
            {
                var dataManager = MimicCoreManager.Instance.MimicDataManager;
                _dataEntityItemCollectionToEventSubscribers = new Dictionary<IDataEntityItemCollection, List<IMimicEventsSubscriber>>();

                foreach (var eventsSubscriber in runtimeComponents.OfType<IMimicEventsSubscriber>())
                {
                    if (eventsSubscriber.DataEntities == null)
                    {
                        continue;
                    }

                    foreach (var dataEntity in eventsSubscriber.DataEntities.Where(e => e != null))
                    {
                        _usedDataEntities.Add(dataEntity);

                        foreach (var itemCollection in dataManager.AddEntities(null, dataEntity))
                        {
                            RegisterItemCollectionForEventSubscriber(itemCollection, eventsSubscriber);
                        }
                    }
                }
            }
            finally
            {
                _dataEntityItemCollectionsLock.ExitWriteLock();
            }
        }
    }
}
