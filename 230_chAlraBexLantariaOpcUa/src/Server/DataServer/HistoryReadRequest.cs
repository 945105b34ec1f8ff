/*
 * Serves one OPC UA raw history read for a data entity in batches, across continuation points. The
 * constructor turns the read details into a time range, a bounds flag, a direction and a per-batch
 * item limit. The first RetrieveNextBatch builds a data filter from these and opens a reader,
 * which is kept for later batches. Each batch reads up to the limit, holds back the first item
 * that does not fit for the next call, and maps every item to a value for each requested node.
 * Between calls the instance is stored in the session under a GUID and later restored with its
 * node handles rebound, and disposing it closes the reader.
 */
namespace ch.AlraBex.Lantaria.OpcUa.Server.DataServer;

using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.OpcUa.Server.DataServer.States;

using Opc.Ua;
using Opc.Ua.Server;

using System;
using System.Collections.Generic;
using System.Linq;

internal class HistoryReadRequest : IDisposable
{
    /// <summary>
    /// Item already taken from the reader that did not fit into the previous batch; it becomes the
    /// first item of the next batch.
    /// </summary>
    private ILantariaDataItem _extraItemRead;

    public bool HasMoreData { get; private set; }
    public byte[] ContinuationPoint { get; private set; }
    public DataEntityState EntityState { get; }
    public Dictionary<NodeHandle, DataItemState> RequestedEntityStates { get; private set; }
    public uint MaxItemCountPerPackage { get; private set; }
    public DateTime EndTime { get; private set; }
    public DateTime StartTime { get; private set; }
    public bool TimeFlowsBackward { get; private set; }
    public bool IncludeBounds { get; private set; }
    public bool IsSizeLimited { get; private set; }
    public ILantariaDataReader DataReader { get; private set; }

    public HistoryReadRequest(ReadRawModifiedDetails details, DataEntityState entityState, Dictionary<NodeHandle, DataItemState> requestedEntityStates)
    {
        EntityState = entityState;
        this.RequestedEntityStates = requestedEntityStates;
        this.ExtractRequestFromDetails(details);
        // Starts true so a fresh request counts as having data; each batch then sets it from what
        // the reader yielded.
        this.HasMoreData = true;
    }

    public Dictionary<NodeHandle, IEnumerable<DataValue>> RetrieveNextBatch(IOpcUaDataProvider dataProvider)
    {
        // The reader is opened once and reused, so a restored request continues where the last
        // batch stopped instead of querying again.
        this.DataReader ??= dataProvider.GetDataReader(this.BuildDataFilter());
        var currentLantariaItems = this.RetrieveNextItems();

        var currentDataItems = new Dictionary<NodeHandle, IEnumerable<DataValue>>();
        foreach (var nodeState in this.RequestedEntityStates)
        {
            var resultList = new List<DataValue>();
            currentDataItems[nodeState.Key] = resultList;
            // Every node receives the same items, each converted by the entity state for that
            // node.
            foreach(var item in currentLantariaItems)
            {
                resultList.Add(this.EntityState.ExtractHistoricItem(nodeState.Value, item));
            }
        }
        return currentDataItems;
    }

    public byte[] CreateContinuationPoint(ServerSystemContext context)
    {
        var session = context.OperationContext.Session;
        // Without a session there is nowhere to store the request, so no continuation point is
        // returned.
        if (session is null)
        {
            return null;
        }

        var continuationPoint = Guid.NewGuid();
        session.SaveHistoryContinuationPoint(continuationPoint, this);
        this.ContinuationPoint = continuationPoint.ToByteArray();
        return this.ContinuationPoint;
    }

    /// <summary>
    /// Returns null when there is no session or the stored object is not a HistoryReadRequest.
    /// </summary>
    public static HistoryReadRequest LoadContinuationPoint(ServerSystemContext context, byte[] continuationPoint) 
        => context.OperationContext.Session?.RestoreHistoryContinuationPoint(continuationPoint) as HistoryReadRequest;

    public void UpdateNodesToRead(IList<NodeHandle> nodeHandle)
    {
        // Drops states whose NodeId is not among the new handles; ToList takes a copy first so the
        // dictionary is not modified while it is being enumerated.
        foreach (var requestedState in this.RequestedEntityStates.Where(e => !nodeHandle.Select(n => n.NodeId).Contains(e.Key.NodeId)).ToList())
        {
            this.RequestedEntityStates.Remove(requestedState.Key);
        }

        var newRequestedEntityStates = this.RequestedEntityStates;
        // The surviving states are re-keyed with the new handle objects, matched by NodeId, so
        // First always finds a match.
        this.RequestedEntityStates = [];
        foreach(var requestedEntityState in newRequestedEntityStates)
        {
            var correspondingNodeHandle = nodeHandle.First(n => n.NodeId.Equals(requestedEntityState.Key.NodeId));
            this.RequestedEntityStates[correspondingNodeHandle] =  requestedEntityState.Value;
        }
    }

    public void Dispose()
    {
        this.DataReader?.Dispose();
    }

    private IList<ILantariaDataItem> RetrieveNextItems()
    {
        var newLantariaItems = new List<ILantariaDataItem>();
        var itemsLeft = 0L;
        // Stays false unless an item is held back, which means the reader ran out before the limit
        // was reached.
        this.HasMoreData = false;
        if (this._extraItemRead is not null)
        {
            newLantariaItems.Add(this._extraItemRead);
            itemsLeft = this.GetItemSize(this._extraItemRead);
            this._extraItemRead = null;
        }

        while (this.DataReader.TryRead(out var item) && itemsLeft <= this.MaxItemCountPerPackage)
        {
            var itemSize = this.GetItemSize(item);
            // Example with a limit of 3: a carried item counts 1, two more reads bring the count
            // to 3, and the fourth read gives 4 > 3, so that item is held back and HasMoreData
            // becomes true.
            if (itemsLeft + itemSize > this.MaxItemCountPerPackage)
            {
                this._extraItemRead = item;
                this.HasMoreData = true;
                break;
            }
            newLantariaItems.Add(item);
            itemsLeft += itemSize;
        }

        return newLantariaItems;
    }

    /// <summary>
    /// Every item counts as one, so the limit is a plain item count.
    /// </summary>
    private long GetItemSize(ILantariaDataItem extraItemRead)
        => 1;

    private DataFilter BuildDataFilter()
    {
        var filter = new DataFilter();
        filter.EntityIdentifiers.Add(this.EntityState.Entity.Identifier);
        if (this.IsSizeLimited)
        {
            // With only a start time, reads forward from it and keeps the oldest values up to the
            // limit; with only an end time, reads up to it and keeps the most recent ones.
            if (this.StartTime != DateTime.MinValue)
            {
                filter.Constraints.Add(new AbsoluteTimeConstraint(new TimeRange[] { new(this.StartTime, DateTime.MaxValue) { IncludeMax = this.IncludeBounds, IncludeMin = this.IncludeBounds } }));
                filter.Constraints.Add(new OldestConstraint((int)this.MaxItemCountPerPackage, false));
            }
            else
            {
                filter.Constraints.Add(new AbsoluteTimeConstraint(new TimeRange[] { new(DateTime.MinValue, this.EndTime) { IncludeMax = this.IncludeBounds, IncludeMin = this.IncludeBounds } }));
                filter.Constraints.Add(new MostRecentConstraint((int)this.MaxItemCountPerPackage));
            }
        }
        else
        {
            if(TimeFlowsBackward)
            {
                // For a backward request the range runs from EndTime to StartTime, ordered most
                // recent first.
                filter.Constraints.Add(new AbsoluteTimeConstraint(new TimeRange[] { new(this.EndTime, this.StartTime) { IncludeMax = this.IncludeBounds, IncludeMin = this.IncludeBounds } }));
                filter.Constraints.Add(new MostRecentConstraint(int.MaxValue));
            }
            else
            {
                filter.Constraints.Add(new AbsoluteTimeConstraint(new TimeRange[] { new(this.StartTime, this.EndTime) { IncludeMax = this.IncludeBounds, IncludeMin = this.IncludeBounds } }));
            }
        }

        return filter;
    }


    private void ExtractRequestFromDetails(ReadRawModifiedDetails details)
    {
        // A time equal to DateTime.MinValue counts as unspecified, and a single missing time makes
        // the read size-limited.
        this.IsSizeLimited = details.StartTime == DateTime.MinValue || details.EndTime == DateTime.MinValue;
        // Bounds are included only for raw reads that ask for them.
        this.IncludeBounds = !details.IsReadModified && details.ReturnBounds;
        this.TimeFlowsBackward = details.StartTime == DateTime.MinValue || (details.EndTime != DateTime.MinValue && details.EndTime < details.StartTime);
        this.StartTime = details.StartTime;
        this.EndTime = details.EndTime;
        // Zero means no per-node limit and is mapped to uint.MaxValue.
        this.MaxItemCountPerPackage = details.NumValuesPerNode != 0 ? (uint)details.NumValuesPerNode : uint.MaxValue;
    }
}
