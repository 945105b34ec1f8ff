using System;
using System.Collections.Generic;
using System.Threading;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hda;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda.Requests;

/// <summary>
/// Represents a provider for managing and accessing historical events within the LANTARIA
/// data interface.
/// </summary>
/// <remarks>This provider enables retrieval of events based on filters and provides asynchronous access to event data.
/// Creating, updating or deleting events, live event streaming and related constraint or identifier management
/// methods are not supported and will throw <see cref="NotSupportedException"/> if called. Event retrieval requires
/// an active connection to the underlying data source.</remarks>
internal sealed class EventsRequest : HdaHistoricalItemProvider<ILantariaEventItem, IEventsReader>, IEventsProvider
{
    /// <inheritdoc />
    public event EventHandler<LiveEventsReceivedEventArgs>? LiveEventsReceived;

    /// <inheritdoc />
    public bool AreHistoricalEventsSupported => true;

    /// <inheritdoc />
    public bool IsWritingSupported => _eventsAccess?.SupportsWrite == true;

    /// <inheritdoc />
    public bool AreLiveEventsSupported => false;

    /// <summary>
    /// This is null while there is no connection. It is replaced on every recovery and cleared on
    /// every loss.
    /// </summary>
    private IEventsAccess? _eventsAccess;

    /// <summary>
    /// Initializes a new instance of the <see cref="EventsRequest"/> class using the specified HDA data interface.
    /// </summary>
    /// <param name="hdaDataInterface">The data interface to be used for event communication. Must be connected if you wish to receive data sets</param>
    public EventsRequest(HdaDataInterface hdaDataInterface) : base(hdaDataInterface)
    {
        // IsConnected is compared with true, so a null value counts as disconnected. When the
        // interface is already connected, the store is picked up here through the same path as a
        // recovery. Otherwise _eventsAccess stays null until a connection is recovered.
        if (hdaDataInterface.IsConnected == true)
        {
            OnDataInterfaceConnectionRecovered(hdaDataInterface, EventArgs.Empty);
        }
    }

    /// <inheritdoc />
    public IEnumerable<ILantariaEventItem> GetEvents(EventFilter filter)
    {
        // This check has to run before the null-forgiving dereference below, because _eventsAccess
        // is null while disconnected.
        CheckIsConnected();

        // The reader is handed to GetItems, which pulls items through ReadItem.
        return GetItems(_eventsAccess!.GetReader(filter, false));
    }

    /// <inheritdoc />
    public IDataInterfaceEventsReader GetReader(EventFilter filter)
    {
        // Unlike the other read methods, this one dereferences _eventsAccess without a connection
        // check.
        return new EventDataInterfaceReader(_eventsAccess!.GetReader(filter, false));
    }

    /// <inheritdoc />
    public long GetEventsCount(EventFilter filter, CancellationToken cancellationToken = default)
    {
        CheckIsConnected();

        // The cancellation token is passed on to the store, which does the count.
        return _eventsAccess!.GetEventsCount(filter, cancellationToken, false);
    }

    /// <inheritdoc />
    public void GetEventsAsync(Guid requestId, EventFilter filter)
    {
        CheckIsConnected();

        // The request id is passed on with the reader to GetItemsAsync for the background load.
        GetItemsAsync(requestId, _eventsAccess!.GetReader(filter, false));
    }

    /// <inheritdoc />
    public void CreateUserEvent(ILantariaUserGeneratedEventItem eventItem)
    {
        // User events are refused even when IsWritingSupported reports true.
        throw new NotSupportedException();
    }

    /// <inheritdoc />
    public ILantariaUserGeneratedEventItem UpdateUserEvent(ILantariaUserGeneratedEventItem eventItem)
    {
        throw new NotSupportedException();
    }

    /// <inheritdoc />
    public void UpdateEventItems(IEnumerable<ILantariaEventItem> eventItems)
    {
        // Bulk updates are refused whatever the store supports.
        throw new NotSupportedException();
    }

    /// <inheritdoc />
    public void DeleteEventItems(IEnumerable<ILantariaEventItem> eventItems)
    {
        // Bulk deletes are refused whatever the store supports.
        throw new NotSupportedException();
    }

    /// <inheritdoc />
    public Guid AddLiveGroup()
    {
        // AreLiveEventsSupported is always false, and every live group, constraint and identifier
        // method throws. LiveEventsReceived is therefore never raised by this class.
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public bool ContainsLiveGroup(Guid groupId)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public void RemoveLiveGroup(Guid groupId)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public void ClearLiveGroups()
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public void AddLiveConstraints(Guid groupId, IEnumerable<IEventFilterConstraint> constraints)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public bool ContainsLiveConstraint(Guid groupId, IEventFilterConstraint constraint)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public bool RemoveLiveConstraints(Guid groupId, IEnumerable<IEventFilterConstraint> constraints)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public void ClearLiveConstraints(Guid groupId)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public IEnumerable<IEventFilterConstraint> GetLiveConstraints(Guid groupId)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaEventEntityIdentifier> identifiers)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public bool ContainsLiveIdentifier(Guid groupId, ILantariaEventEntityIdentifier identifier)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public bool RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaEventEntityIdentifier> identifiers)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public void ClearLiveIdentifiers(Guid groupId)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public IEnumerable<ILantariaEventEntityIdentifier> GetLiveIdentifiers(Guid groupId)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public bool TryStartLiveGroup(Guid groupId)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public bool TryStartLiveGroupWithDepthInPast(Guid groupId, TimeSpan depthInPast)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    public bool TryStopLiveGroup(Guid groupId)
    {
        throw new NotSupportedException("HDA does not support live events.");
    }

    /// <inheritdoc />
    protected override void OnDataInterfaceConnectionRecovered(IDataInterface sender, EventArgs args)
    {
        // The repository is cast to the concrete HDA repository type, so any other repository type
        // throws InvalidCastException here. The field is set before the base call, so anything the
        // base class triggers on recovery already sees the new event store.
        _eventsAccess = HdaDataInterface.DataRepository.EventsAccess;
        base.OnDataInterfaceConnectionRecovered(sender, args);
    }

    /// <inheritdoc />
    protected override void OnDataInterfaceConnectionLost(IDataInterface sender, EventArgs args)
    {
        // The field is cleared before the base call, so from then on IsWritingSupported reports
        // false and anything the base class triggers on loss no longer sees the old store.
        _eventsAccess = null;
        base.OnDataInterfaceConnectionLost(sender, args);
    }

    /// <inheritdoc />
    protected override bool ReadItem(IEventsReader reader, out ILantariaEventItem? item)
    {
        // TryRead returning false ends the read loop. The item is nullable, so callers must not
        // rely on it when false is returned.
        return reader.TryRead(out item);
    }
}
