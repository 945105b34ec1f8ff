/*
 * Streams data items from database queries through worker threads that share one blocking queue,
 * and expands items of source entities into items of their dependant entities. The filter
 * constructor builds one query-batch reader per batch and starts one DataReadWorker per reader.
 * The workers push items into _dataBuffer, and TryRead dequeues them on the caller's thread.
 * Derived items are staged in a pending list and handed out one per TryRead call before the queue
 * is read again. When no worker runs and the queue is empty, TryRead joins the workers, gathers
 * decimation information and reports either the end of the data or a worker error.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
    internal class DatabaseDataReader : IDatabaseDataReader
    {
        /// <summary>
        /// Passed to the queue when it is created, and used as the wait for each dequeue attempt in
        /// TryRead.
        /// </summary>
        private const int TIMEOUT = 1000;
        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(36926));
        /// <summary>
        /// Items waiting to be returned. TryRead drains this list, first in first out, before it
        /// reads the queue.
        /// </summary>
        private readonly List<ILantariaDataItem> _itemsCreatedForDependantDataEntities = new List<ILantariaDataItem>();
        private readonly List<Configuration.Utils.DecimationInformation> _decimationInformationCollection = new List<Configuration.Utils.DecimationInformation>();
        /// <summary>
        /// The last dependant entity fetched for a revision that differs from the one in the
        /// filter. Consecutive items with that revision reuse it instead of calling _getEntity
        /// again.
        /// </summary>
        private Common.Configuration.DataEntities.IDependantDataEntity _otherRevisionDependantEntity;
        private ch.AlraBex.Lantaria.Threading.BlockingQueue<ILantariaDataItem> _dataBuffer;
        private DataReadWorker[] _producers;
        private readonly QueryBatchDataReaderCollection<ILantariaDataItem> _queries;
        private readonly Func<ILantariaDataEntityIdentifier, Common.Configuration.DataEntities.IDataEntity> _getEntity;
        /// <summary>
        /// Keyed by source entity id. Item1 holds the dependant entities of that source. Item2 is
        /// true when the source entity itself is also in the filter, and then source items are
        /// returned along with the derived ones.
        /// </summary>
        private readonly Dictionary<Guid, Tuple<Common.Configuration.DataEntities.IDependantDataEntity[],bool>> _dependantDataEntitiesBySourceDataEntityId;

        /// <summary>
        /// True while at least one worker reports Running. It is false before any worker exists.
        /// </summary>
        private bool ProducersStillRunning
        {
            get
            {
                if (_producers == null)
                {
                    return false;
                }

                for (int lcIndex = 0; lcIndex < _producers.Length; lcIndex++)
                {
                    if (_producers[lcIndex].ExecutionState == ML.Ipac.Serial.Services.WorkerThreadState.Running)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns a copy of the collection, which TryRead fills only once it reaches the end of
        /// the data.
        /// </summary>
        public IEnumerable<Configuration.Utils.DecimationInformation> DecimationInformation
        {
            get
            {
                return _decimationInformationCollection.ToArray();
            }
        }

        internal DatabaseDataReader(DataFilterWrapper filter, IDbConnection connection, IEnumerable<IDeviceDatabaseAccess> deviceDbAccessList, bool headerOnly)
        {
            if (filter == null)
            {
                throw new ArgumentNullException(StringTable.Get(37285));
            }

            if (connection == null)
            {
                throw new ArgumentNullException(StringTable.Get(37294));
            }

            if (deviceDbAccessList == null)
            {
                throw new ArgumentNullException(StringTable.Get(37307));
            }

            try
            {
                _queries = new QueryBatchDataReaderCollection<ILantariaDataItem>();
                _getEntity = filter.GetEntity;
                // Example: with source S and its dependants D1 and D2 in the filter, the entry for
                // S is ([D1, D2], true). With only D1 in the filter, it is ([D1], false).
                _dependantDataEntitiesBySourceDataEntityId = filter.Entities.OfType<Common.Configuration.DataEntities.IDependantDataEntity>().GroupBy(e => e.SourceDataEntity.Id).ToDictionary(e => e.Key,e => new Tuple<Common.Configuration.DataEntities.IDependantDataEntity[], bool>(e.ToArray(),filter.Entities.Any(de=>de.Id.Equals(e.Key))));

                BuildQueries(deviceDbAccessList, connection, filter, headerOnly);

                // The workers start here, so reading begins before the first call to TryRead.
                StartProducers();
            }
            catch (LantariaDataAccessLayerException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Exceptions for which IsUnwrappable holds pass through unchanged. All others are
                // logged and wrapped, so callers get one exception type.
                if (ex.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(ex);

                throw new LantariaDataAccessLayerException(StringTable.Get(36936), ex);
            }
        }

        /// <summary>
        /// Reads items by explicit id for one data type. No filter is given here, so the
        /// dependant-entity map and the entity lookup are not set.
        /// </summary>
        internal DatabaseDataReader(IDbConnection connection, IEnumerable<IDeviceDatabaseAccess> deviceDatabaseAccesses, IEnumerable<ILantariaDataItemIdentifier> ids, Common.Configuration.DataType dataType)
        {
            try
            {
                _queries = new QueryBatchDataReaderCollection<ILantariaDataItem>();
                BuildQueries(deviceDatabaseAccesses, connection, ids, dataType);
            }
            catch (LantariaDataAccessLayerException)
            {
                throw;
            }
            catch (Exception ex)
            {
                if (ex.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(ex);

                throw new LantariaDataAccessLayerException(StringTable.Get(36980), ex);
            }
        }

        public bool TryRead(out ILantariaDataItem dataItem)
        {
            try
            {
                // Staged items from an earlier call come out first, so one source item can produce
                // results over several calls.
                dataItem = _itemsCreatedForDependantDataEntities.FirstOrDefault();
                if (dataItem != null)
                {
                    _itemsCreatedForDependantDataEntities.Remove(dataItem);

                    return true;
                }

                while (true)
                {
                    // The end is declared only when no worker runs and the queue is empty.
                    // Checking both keeps the items that a worker pushed just before it stopped.
                    if ((!ProducersStillRunning) && (_dataBuffer.Count == 0))
                    {
                        bool lcHasErrorInAThread = false;

                        // Every worker is joined before its state is read, so an error in any of
                        // them is seen.
                        for (int lcThreadIndex = 0; lcThreadIndex < _producers.Length; lcThreadIndex++)
                        {
                            _producers[lcThreadIndex].Join();
                            if (_producers[lcThreadIndex].ExecutionState == ML.Ipac.Serial.Services.WorkerThreadState.ErrorInThread)
                            {
                                lcHasErrorInAThread = true;
                            }
                        }

                        // Cleared first, so that calling TryRead again after the end does not
                        // duplicate entries.
                        _decimationInformationCollection.Clear();

                        foreach (DataReadWorker producer in _producers)
                        {
                            var lcProducerDecimationInformation = producer.GetDecimationInformation().ToArray();
                            _decimationInformationCollection.AddRange(lcProducerDecimationInformation);

                            foreach (var decimationInformation in lcProducerDecimationInformation)
                            {
                                // Each dependant entity gets a copy of its source's decimated and
                                // undecimated counts, with false passed as the last argument.
                                if (_dependantDataEntitiesBySourceDataEntityId.TryGetValue(decimationInformation.DataEntityIdentifier.Id,out var dependantEntities))
                                    _decimationInformationCollection.AddRange(dependantEntities.Item1.Select(e => new Configuration.Utils.DecimationInformation(e.Identifier, decimationInformation.DecimatedCount, decimationInformation.UndecimatedCount, false)));
                            }
                        }

                        if (lcHasErrorInAThread)
                        {
                            // Thrown only after the decimation information has been gathered, so
                            // that information is still available when a worker failed.
                            throw new Exception(StringTable.Get(36896));
                        }

                        return false;
                    }
                    else if (_dataBuffer.TryDequeue(TIMEOUT, out dataItem))
                    {
                        // When the timed dequeue fails, the loop checks the end condition again.
                        // An item whose entity has no dependants is returned as it is.
                        if (_dependantDataEntitiesBySourceDataEntityId.TryGetValue(dataItem.EntityIdentifier.Id, out var dependantEntities))
                        {
                            // The source item is staged ahead of its derived items, so it comes
                            // out first.
                            if (dependantEntities.Item2)
                            {
                                _itemsCreatedForDependantDataEntities.Add(dataItem);
                            }
                            foreach (var dependantEntity in dependantEntities.Item1)
                            {
                                // The dependant entity from the filter is used only when its
                                // revision matches the configuration revision of the item.
                                if (dependantEntity.Revision == dataItem.EntityIdentifier.ConfigurationRevision)
                                {
                                    // If the revision of the data item is the same as the one of the dependant entity,
                                    // directly create the item from the dependant entity
                                    if (dependantEntity.TryCreateItem(dataItem, out var dependantDataItem))
                                    {
                                        _itemsCreatedForDependantDataEntities.Add(dependantDataItem);
                                    }
                                }
                                else
                                {
                                    // If the revision of the dependant entity is a different one, we need to get the associated dependant entity with the same revision
                                    // as the one of the data item and create the data item from it
                                    var dependantEntityId = new Common.Configuration.Items.Data.LantariaDataEntityIdentifier(
                                        dependantEntity.Id,
                                        dependantEntity.Identifier.SubId,
                                        dataItem.EntityIdentifier.ConfigurationRevision);

                                    // The cached entity is reused only when its identifier matches
                                    // id, sub-id and the item's revision. If _getEntity returns
                                    // something that is not a dependant entity, the cast gives
                                    // null and no item is derived.
                                    if (_otherRevisionDependantEntity == null || !_otherRevisionDependantEntity.Identifier.Equals(dependantEntityId))
                                    {
                                        _otherRevisionDependantEntity = _getEntity(new Common.Configuration.Items.Data.LantariaDataEntityIdentifier(
                                            dependantEntity.Id,
                                            dependantEntity.Identifier.SubId,
                                            dataItem.EntityIdentifier.ConfigurationRevision)) as Common.Configuration.DataEntities.IDependantDataEntity;
                                    }

                                    if (_otherRevisionDependantEntity != null && _otherRevisionDependantEntity.TryCreateItem(dataItem, out var dependantDataItem))
                                    {
                                        _itemsCreatedForDependantDataEntities.Add(dependantDataItem);
                                    }
                                }
                            }

                            // Example: for an item of S with dependants D1 and D2 and Item2 true,
                            // the list becomes [S, D1 item, D2 item]. This call returns S, and the
                            // next two calls return D1 item and D2 item. If nothing was staged,
                            // the loop goes on to the next queued item.
                            dataItem = _itemsCreatedForDependantDataEntities.FirstOrDefault();
                            if (dataItem != null)
                            {
                                _itemsCreatedForDependantDataEntities.Remove(dataItem);

                                return true;
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            catch (LantariaException)
            {
                // Avoid wrapping an Lantaria Exception inside another one
                throw;
            }
            catch (Exception ex)
            {
                if (ex.IsUnwrappable())
                {
                    throw;
                }

                _logger.Error(ex);

                // Other exceptions are logged and rethrown unchanged. Unlike the constructors,
                // this method does not wrap them.
                throw;
            }
        }

        public void Dispose()
        {
            AbortProducers();
        }

        private void BuildQueries(IEnumerable<IDeviceDatabaseAccess> deviceDbAccessList, IDbConnection connection, DataFilterWrapper filter, bool headerOnly)
        {
            // With no entity identifiers, no readers are added. No workers start, and the first
            // TryRead returns false straight away.
            if (filter.EntityIdentifiers.Any())
            {
                DatabaseQueryGroup builder = new DatabaseQueryGroup(deviceDbAccessList);
                //prepare queries
                IEnumerable<QueryBatch> queryBatchList = builder.GetQueries(filter, headerOnly);
                foreach (QueryBatch item in queryBatchList)
                {
                    _queries.Add(new QueryBatchDataReader<ILantariaDataItem>(connection, item));
                }
            }
        }

        private void BuildQueries(IEnumerable<IDeviceDatabaseAccess> deviceDbAccessList, IDbConnection connection, IEnumerable<ILantariaDataItemIdentifier> ids, Common.Configuration.DataType dataType)
        {
            DatabaseQueryGroup queryBuilder = new DatabaseQueryGroup(deviceDbAccessList);

            List<Query> processedQueries = new List<Query>();
            // For these eight types, the queries come from each device's tables for that type, and
            // a device without such a table adds none. All other types go through the query group.
            if (dataType == Common.Configuration.DataType.Spectrum
                || dataType == Common.Configuration.DataType.Waveform
                || dataType == Common.Configuration.DataType.Scalar
                || dataType == Common.Configuration.DataType.Vector
                || dataType == Common.Configuration.DataType.Cartesian
                || dataType == Common.Configuration.DataType.FrequencyLine
                || dataType == Common.Configuration.DataType.Phasor
                || dataType == Common.Configuration.DataType.Rotor)
            {
                foreach (var deviceDbAccess in deviceDbAccessList)
                {
                    if (deviceDbAccess.DataDatabaseTables.ContainsKey(dataType))
                    {
                        processedQueries.AddRange(deviceDbAccess.DataDatabaseTables[dataType].SelectMany(t => t.QueryBuilder.GetQueries(ids)));
                    }
                }
            }
            else
            {
                processedQueries = queryBuilder.GetQueries(ids);
            }

            // Each query gets its own batch, so each one gets its own reader and later its own
            // worker.
            foreach (Query query in processedQueries)
            {
                QueryBatch batch = new QueryBatch();
                batch.AddQuery(query);
                _queries.Add(new QueryBatchDataReader<ILantariaDataItem>(connection, batch));
            }
        }

        private void StartProducers()
        {
            // The buffer is created before the workers so that all of them share it.
            _dataBuffer = new ch.AlraBex.Lantaria.Threading.BlockingQueue<ILantariaDataItem>(TIMEOUT, true);
            if (ProducersStillRunning)
            {
                AbortProducers();
            }

            // One worker per reader, and each worker receives its index.
            _producers = new DataReadWorker[_queries.Count];

            for (int lcIThd = 0; lcIThd < _producers.Length; lcIThd++)
            {
                _producers[lcIThd] = new DataReadWorker(_queries[lcIThd], _dataBuffer, lcIThd);
                _producers[lcIThd].Start();
            }
        }

        private void AbortProducers()
        {
            if (_producers != null)
            {
                for (int lcIThd = 0; lcIThd < _producers.Length; lcIThd++)
                {
                    // Only running workers are aborted. Workers that have finished or failed are
                    // left as they are.
                    if (_producers[lcIThd].ExecutionState == ML.Ipac.Serial.Services.WorkerThreadState.Running)
                    {
                        _producers[lcIThd].Abort();
                    }
                }
            }
        }
    }
}
