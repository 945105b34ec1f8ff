/*
 * Collects the results of an asynchronous raw read as packets arrive, grouping items per entity
 * into lists sorted by timestamp. Completion is found by summing packet numbers and comparing the
 * sum with 1 + 2 + … + n once the last packet, numbered n, has been seen, so packets may arrive in
 * any order. On completion each entity is trimmed to the requested count and flagged in
 * HasMoreData. Error and cancel packets mark the request terminated.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.OpcHda.Server
{
    internal class OpcHdaReadRawAsyncRequest : OpcHdaRequestWithTags
    {
        /// <summary>
        /// Holds one SortedList per entity, keyed by timestamp, so items stay in ascending time
        /// order whatever order they arrive in; a second item with the same timestamp for the same
        /// entity makes SortedList.Add throw.
        /// </summary>
        private readonly Dictionary<ILantariaDataEntityIdentifier, SortedList<DateTime, ILantariaDataItem>> _dataItems =
            new Dictionary<ILantariaDataEntityIdentifier, SortedList<DateTime, ILantariaDataItem>>();

        /// <summary>
        /// Only trimmed entities get an entry, always true; entities that were not trimmed have no
        /// key.
        /// </summary>
        public Dictionary<ILantariaDataEntityIdentifier, bool> HasMoreData { get; } = new Dictionary<ILantariaDataEntityIdentifier, bool>();
        public bool MostRecentFirst { get; }

        public int RequestedItemsCount { get; }
        public bool RequestErrorOrCancelled { get; private set; }
        public bool RequestTerminated { get; private set; }

        /// <summary>
        /// Wraps the live dictionary rather than a snapshot; the inner SortedLists stay mutable and
        /// show items from later packets.
        /// </summary>
        public ReadOnlyDictionary<ILantariaDataEntityIdentifier, SortedList<DateTime, ILantariaDataItem>> DataItems => 
            new ReadOnlyDictionary<ILantariaDataEntityIdentifier, SortedList<DateTime, ILantariaDataItem>>(_dataItems);

        private int _currentPacketSum;
        /// <summary>
        /// Null until the last packet is seen; after that, the expected sum of all packet numbers.
        /// </summary>
        private int? _total;

        public OpcHdaReadRawAsyncRequest(Guid requestId, int opcHdaClientTransactionId, int cancelId, OpcHdaTag[] opcHdaTags, int[] errors,
            bool mostRecentFirst, int requestedItemsCount) : base(requestId, opcHdaClientTransactionId, cancelId, opcHdaTags, errors)
        {
            MostRecentFirst = mostRecentFirst;
            RequestedItemsCount = requestedItemsCount;
        }

        public void SetReceivedPacket(int packetNumber, DataPacketIdentifier packetIdentifier, IEnumerable<ILantariaDataItem> dataItems)
        {
            AddDataItems(dataItems);
            _currentPacketSum += packetNumber;

            if ((packetIdentifier & DataPacketIdentifier.LastPacket) == DataPacketIdentifier.LastPacket)
                _total = packetNumber * (packetNumber + 1) / 2; //Sum of integers from 1 to packetNumber
            else if ((packetIdentifier & DataPacketIdentifier.ErrorPacket) == DataPacketIdentifier.ErrorPacket ||
                     (packetIdentifier & DataPacketIdentifier.CancelPacket) == DataPacketIdentifier.CancelPacket)
            {
                RequestErrorOrCancelled = true;
                RequestTerminated = true;
            }

            // An error or cancel packet leaves _total null unless a last packet came earlier, so
            // it normally returns here without trimming.
            if (_total is null || _currentPacketSum != _total)
                return;

            RequestErrorOrCancelled = false;
            RequestTerminated = true;
            HandleHasMoreData();
        }

        private void AddDataItems(IEnumerable<ILantariaDataItem> dataItems)
        {
            // An empty packet adds no items, but its number has already been added to the sum.
            if (dataItems == null || !dataItems.Any())
                return;

            // Items are grouped by their configuration identifier, and each group is added to that
            // entity's list.
            foreach (var groupedDataItems in dataItems.GroupBy(i => i.Configuration.Identifier))
            {
                if (!_dataItems.TryGetValue(groupedDataItems.Key, out var itemsList))
                {
                    itemsList = new SortedList<DateTime, ILantariaDataItem>();
                    _dataItems.Add(groupedDataItems.Key, itemsList);
                }

                groupedDataItems.ForEach(i => itemsList.Add(i.TimeStamp, i));
            }
        }

        /// <summary>
        /// Trims each entity to RequestedItemsCount by removing the last timestamps in read order
        /// (the oldest when MostRecentFirst) and flags the
        /// entity as having more data; a count of 0 means no limit. The server is asked for one
        /// extra item, so an overflow by one shows more data exists.
        /// </summary>
        private void HandleHasMoreData()
        {
            foreach (var keyValuePair in _dataItems)
            {
                if (keyValuePair.Value.Count <= RequestedItemsCount || RequestedItemsCount == 0)
                    continue;
                
                while (keyValuePair.Value.Count > RequestedItemsCount)
                    keyValuePair.Value.RemoveAt(MostRecentFirst ? 0 : keyValuePair.Value.Count - 1);
                    
                HasMoreData[keyValuePair.Key] = true;
            }
        }
    }
}
