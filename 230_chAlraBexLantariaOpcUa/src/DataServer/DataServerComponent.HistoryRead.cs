/*
 * Serves OPC UA raw history reads for one data entity, one package of values at a time. The
 * constructor turns ReadRawModifiedDetails into a time window, a direction, bound handling and a
 * per-package item limit. The first RetrieveNextBatch builds a data filter from these and opens a
 * reader from the provider, and later batches keep reading from that reader. While data remains,
 * the whole object is saved in the session under a new GUID continuation point.
 * LoadContinuationPoint restores it, UpdateNodesToRead maps it onto the caller's new node handles,
 * and then the next batch is read; Dispose releases the reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.OpcUa.DataServer.States;
using Opc.Ua;
using Opc.Ua.Server;

namespace ch.AlraBex.Lantaria.OpcUa.DataServer
{
    internal class HistoryReadRequest : IDisposable
    {
        /// <summary>
        /// Holds an item that was read but would have overflowed the previous package; it becomes
        /// the first item of the next package, so no item is lost between calls.
        /// </summary>
        private ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem _extraItemRead;

        /// <summary>
        /// Starts true so the first batch is attempted; after each read it is true only when an
        /// item was held back for the next package.
        /// </summary>
        public bool HasMoreData { get; private set; }

        /// <summary>
        /// GUID bytes under which this object is stored in the session; null until
        /// CreateContinuationPoint succeeds.
        /// </summary>
        public byte[] ContinuationPoint { get; private set; }

        public DataEntityState EntityState { get; }

        public Dictionary<NodeHandle, DataItemState> RequestedEntityStates { get; private set; }

        /// <summary>
        /// Equals uint.MaxValue when the client asked for zero values per node, which means no
        /// limit.
        /// </summary>
        public uint MaxItemCountPerPackage { get; private set; }
        public DateTime EndTime { get; private set; }
        public DateTime StartTime { get; private set; }
        public bool TimeFlowsBackward { get; private set; }
        public bool IncludeBounds { get; private set; }

        /// <summary>
        /// True when the request leaves one end of the time range open, i.e. StartTime or EndTime
        /// is DateTime.MinValue.
        /// </summary>
        public bool IsSizeLimited { get; private set; }

        /// <summary>
        /// Created on the first batch and kept, so each later batch continues where the previous
        /// one stopped.
        /// </summary>
        public Lantaria.Server.Common.IDataReader DataReader { get; private set; }

        public HistoryReadRequest(ReadRawModifiedDetails details, DataEntityState entityState,
          Dictionary<NodeHandle, DataItemState> requestedEntityStates)
        {
            EntityState = entityState;
            RequestedEntityStates = requestedEntityStates;
            ExtractRequestFromDetails(details);

            HasMoreData = true;
        }

        /// <summary>
        /// Reads one package of items once and gives every requested node its own list converted
        /// from those same items, so all nodes share one read position; with no items each node
        /// still gets a key with an empty list.
        /// </summary>
        public Dictionary<NodeHandle, IEnumerable<DataValue>> RetrieveNextBatch(IOpcUaDataProvider dataProvider)
        {
            if (DataReader == null)
            {
                var filter = BuildDataFilter();
                DataReader = dataProvider.GetDataReader(filter);
            }

            var items = RetrieveNextItems();
            var batch = new Dictionary<NodeHandle, IEnumerable<DataValue>>();
            foreach (var requestedEntityState in RequestedEntityStates)
            {
                var dataValues = new List<DataValue>();
                batch[requestedEntityState.Key] = dataValues;
                foreach (var dataItem in items)
                {
                    dataValues.Add(EntityState.ExtractHistoricItem(requestedEntityState.Value, dataItem));
                }
            }

            return batch;
        }

        /// <summary>
        /// Stores this instance, including its open reader, in the session so a later call can
        /// resume; without a session it returns null and nothing is stored.
        /// </summary>
        public byte[] CreateContinuationPoint(ServerSystemContext context)
        {
            var session = context.OperationContext.Session;

            if (session == null)
            {
                return null;
            }

            var continuationPoint = Guid.NewGuid();

            session.SaveHistoryContinuationPoint(continuationPoint, this);

            ContinuationPoint = continuationPoint.ToByteArray();

            return ContinuationPoint;
        }

        /// <summary>
        /// Yields null when there is no session or the stored object is not a HistoryReadRequest.
        /// </summary>
        public static HistoryReadRequest LoadContinuationPoint(ServerSystemContext context, byte[] continuationPoint)
        {
            return context.OperationContext.Session?.RestoreHistoryContinuationPoint(continuationPoint)
                                              as HistoryReadRequest;
        }

        /// <summary>
        /// Drops states whose NodeId is absent from the new list, then rebuilds the dictionary
        /// under the new handle objects with matching NodeIds, keeping each DataItemState; the
        /// rebuild is needed because the handles themselves are the keys.
        /// </summary>
        public void UpdateNodesToRead(IList<NodeHandle> nodeHandle)
        {
            var toRemove = RequestedEntityStates.Where(e => !nodeHandle.Select(n => n.NodeId).Contains(e.Key.NodeId)).ToList();
            foreach (var nodeToRemove in toRemove)
            {
                RequestedEntityStates.Remove(nodeToRemove.Key);
            }

            var itemToUpdate = RequestedEntityStates;
            RequestedEntityStates = new Dictionary<NodeHandle, DataItemState>();
            foreach (var requestedEntityState in itemToUpdate)
            {
                // With several handles for one NodeId, the first one wins.
                var newHandle = nodeHandle.First(n => n.NodeId.Equals(requestedEntityState.Key.NodeId));
                RequestedEntityStates[newHandle] = requestedEntityState.Value;
            }
        }

        public void Dispose()
        {
            DataReader?.Dispose();
        }

        /// <summary>
        /// Fills one package up to MaxItemCountPerPackage. With a limit of 2 and items a, b, c, d:
        /// a and b fill it, c is held back and HasMoreData is set; the next call starts with c,
        /// adds d, and the empty reader leaves HasMoreData false.
        /// </summary>
        private IList<Common.Configuration.Items.Data.ILantariaDataItem> RetrieveNextItems()
        {
            var dataItems = new List<Common.Configuration.Items.Data.ILantariaDataItem>();
            long count = 0;
            HasMoreData = false;

            if (_extraItemRead != null)
            {
                dataItems.Add(_extraItemRead);
                count = GetItemSize(_extraItemRead);
                _extraItemRead = null;
            }

            while (DataReader.TryRead(out var itemRead) && count <= MaxItemCountPerPackage )
            {
                var itemSize = GetItemSize(itemRead);
                if (count + itemSize > MaxItemCountPerPackage)
                {
                    _extraItemRead = itemRead;
                    HasMoreData = true;
                    break;
                }

                dataItems.Add(itemRead);
                count += itemSize;
            }
            return dataItems;
        }

        /// <summary>
        /// Each item counts as one, so the limit is a plain item count.
        /// </summary>
        private long GetItemSize(Common.Configuration.Items.Data.ILantariaDataItem extraItemRead)
        {
            return 1;
        }

        /// <summary>
        /// Always targets the entity's identifier; the time constraints depend on which end of the
        /// range is open and on the direction.
        /// </summary>
        private Common.Configuration.Filters.Data.DataFilter BuildDataFilter()
        {
            var filter = new Common.Configuration.Filters.Data.DataFilter();
            filter.EntityIdentifiers.Add(EntityState.Entity.Identifier);

            if (IsSizeLimited)
            {

                // If only StartTime is given, the filter reads from it onward with the oldest
                // items first; otherwise it reads up to EndTime with the most recent items. Either
                // way it is capped at the package size.
                if (StartTime != DateTime.MinValue)
                {
                    filter.Constraints.Add(
                        new Common.Configuration.Filters.AbsoluteTimeConstraint(
                            new[]
                            {
                new Common.Configuration.Range.TimeRange(StartTime, DateTime.MaxValue)
                                {
                                  IncludeMax = IncludeBounds, IncludeMin = IncludeBounds
                                }
                            }
                        )
                    );

                    filter.Constraints.Add(
                        new Common.Configuration.Filters.OldestConstraint((int)MaxItemCountPerPackage)
                    );
                }
                else
                {
                    filter.Constraints.Add(
                        new Common.Configuration.Filters.AbsoluteTimeConstraint(
                            new[]
                            {
                new Common.Configuration.Range.TimeRange(DateTime.MinValue, EndTime)
                                {
                                  IncludeMax = IncludeBounds, IncludeMin = IncludeBounds
                                }
                            }
                        )
                    );
                    filter.Constraints.Add(
                        new Common.Configuration.Filters.MostRecentConstraint((int)MaxItemCountPerPackage)
                    );
                }
            }
            else if (TimeFlowsBackward)
            {
                // A backward read has EndTime earlier than StartTime, so the range is given as
                // EndTime to StartTime.
                filter.Constraints.Add(
                    new Common.Configuration.Filters.AbsoluteTimeConstraint(
                        new[]
                        {
              new Common.Configuration.Range.TimeRange(EndTime, StartTime)
                            {
                              IncludeMax = IncludeBounds, IncludeMin = IncludeBounds
                            }
                        }
                    )
                );

                // The count here is int.MaxValue; the package limit is applied while reading
                // instead.
                filter.Constraints.Add(
                    new Common.Configuration.Filters.MostRecentConstraint(int.MaxValue)
                );
            }
            else
            {
                // A forward read covers StartTime to EndTime with no count constraint; paging
                // happens in RetrieveNextItems.
                filter.Constraints.Add(
                    new Common.Configuration.Filters.AbsoluteTimeConstraint(
                        new[]
                        {
              new Common.Configuration.Range.TimeRange(StartTime, EndTime)
                            {
                              IncludeMax = IncludeBounds, IncludeMin = IncludeBounds
                            }
                        }
                    )
                );
            }

            return filter;
        }

        /// <summary>
        /// For example, start 10:00 and end 09:00 gives a backward read that is not size-limited,
        /// while an unset start with end 09:00 is both size-limited and backward, and
        /// BuildDataFilter then takes the size-limited branch.
        /// </summary>
        private void ExtractRequestFromDetails(ReadRawModifiedDetails details)
        {
            IsSizeLimited = details.StartTime == DateTime.MinValue
                            || details.EndTime == DateTime.MinValue;
            // Bounds are included only for raw reads that ask for them.
            IncludeBounds = !details.IsReadModified && details.ReturnBounds;
            TimeFlowsBackward = details.StartTime == DateTime.MinValue ||
                                (details.EndTime != DateTime.MinValue && details.EndTime < details.StartTime);
            StartTime = details.StartTime;
            EndTime = details.EndTime;
            // Zero becomes -1, which the uint cast turns into 4294967295; a request for 500 stays
            // 500.
            MaxItemCountPerPackage = (uint)(details.NumValuesPerNode == 0 ? -1 : (int)details.NumValuesPerNode);

        }
    }
}
