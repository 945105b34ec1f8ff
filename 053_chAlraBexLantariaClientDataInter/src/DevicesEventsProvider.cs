using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Events;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.EventsReadWrite;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;

/// <summary>
///     An events provider which is based on the devices data interface.
/// </summary>
internal class DevicesEventsProvider : BaseProvider, 
    IEventsProvider, IHistoricalItemProvider<ILantariaEventItem>
{
    /// <summary>
    /// One manager is shared by every live group this provider creates. The provider owns it and
    /// disposes it in Dispose.
    /// </summary>
    readonly DevicesLiveEventsManager _devicesLiveEventsManager;
   
	#region IEventsProvider Members

    
	/// <summary>
	/// Always true, because live streaming is served through the groups below.
	/// </summary>
	public bool AreLiveEventsSupported 
	{ 
        get
		{ 
            return true;
        } 
    }

    
	/// <summary>
	/// Always true, because stored events are read through DevicesDataInterfaceEventsReader.
	/// </summary>
	public bool AreHistoricalEventsSupported 
	{ 
        get
		{ 
            return true;
        }
    }

    
    /// <summary>
    /// False matches the manipulation methods below, which all throw NotSupportedException.
    /// </summary>
    public bool IsWritingSupported
	{ 
        get
		{ 
            return false;
        }
    }

	public DevicesEventsProvider(IDevicesDataInterface devicesDataInterface, IEnumerable<ISubSystemDevicesDataInterface> subDataInterfaces) : base(devicesDataInterface)
    {
        // The check runs before the manager is built, so a null sequence fails here with a clear
        // parameter name.
        if (subDataInterfaces == null)
        {
            throw new ArgumentNullException(nameof(subDataInterfaces));
        }

        _devicesLiveEventsManager = new DevicesLiveEventsManager(subDataInterfaces);
    }

    public long GetEventsCount(EventFilter filter, CancellationToken cancellationToken = default)
	{ 
        // The count comes from a fresh reader built for this filter, independent of any reader
        // returned by GetReader.
        return GetDataInterfaceEventsReader(filter).GetEventsCount();
    }

    /// <summary>
    /// Request-based asynchronous reading is not offered. Stored events are read synchronously
    /// through GetEvents or GetReader.
    /// </summary>
    public void GetEventsAsync(Guid requestId, EventFilter filter)
	{ 
		throw new NotSupportedException();
    }

    public IDataInterfaceEventsReader GetReader(EventFilter filter)
	{ 
        return GetDataInterfaceEventsReader(filter);
    }

    /// <summary>
    /// No request can exist, since GetEventsAsync always throws. Cancelling therefore has nothing
    /// to act on.
    /// </summary>
    public void CancelRequest(Guid requestId)
	{
		throw new NotSupportedException();
	}

	public IEnumerable<ILantariaEventItem> GetEvents(EventFilter filter)
	{ 
        return GetDataInterfaceEventsReader(filter).GetEvents();
    }

	#endregion


	#region ILiveEventsProvider Members

	// retain a list of all event groups
	readonly Dictionary<Guid, DevicesLiveEventsGroup> _liveEventsGroups = new();

    /// <summary>
    /// This single lock guards the group map and every call made into a group, so a group cannot be
    /// removed or cleared while another caller is changing its filter or starting it.
    /// </summary>
    readonly object _sync = new();

	#region add, query and delete live groups

	/// <summary>
	///     Adds a group to which live event filter constraints can be added.
	/// </summary>
	/// <returns>The id of the new group.</returns>
	public Guid AddLiveGroup()
	{
        // Dictionary is not thread-safe. Creating the group, adding it and subscribing all happen
        // under one lock, so no caller can see the id before the group is wired.
        lock (_sync)
        {
            var group = new DevicesLiveEventsGroup(_devicesLiveEventsManager);
            // Add throws on a duplicate key. This relies on every new group carrying its own
            // GroupId.
            _liveEventsGroups.Add(group.GroupId, group);

            // register receiving of events
            group.EventsReceived += OnLiveEventsGroupEventsReceived;

            return group.GroupId;
        }
    }

	/// <summary>
	///     Queries if a group with a particular id exists.
	/// </summary>
	/// <param name="groupId">The id of the group.</param>
	/// <returns>True, if such a group exists, otherwise false.</returns>
	public bool ContainsLiveGroup(Guid groupId)
	{
        lock (_sync)
        {
            return _liveEventsGroups.ContainsKey(groupId);
        }
    }

	/// <summary>
	///     Removes a group with a particular id. If such a group does not exist nothing will happen.
	/// </summary>
	/// <param name="groupId">The id of the group.</param>
	public void RemoveLiveGroup(Guid groupId)
	{
        lock (_sync)
        {
            if (_liveEventsGroups.TryGetValue(groupId, out var groupValue))
            {
                // remove event handler
                groupValue.EventsReceived -= OnLiveEventsGroupEventsReceived;
                // The handler is detached before the entry is dropped, so this provider no longer
                // forwards anything the group raises. An active group is disposed here, as in
                // ClearLiveGroups.
                if (groupValue.Active)
                    groupValue.Dispose();
                _liveEventsGroups.Remove(groupId);
            }
        }
    }

	/// <summary>
	///     Clears all groups.
	/// </summary>
	public void ClearLiveGroups()
	{
        lock (_sync)
        {
            // Only groups whose Active flag is true are disposed here. Every group, active or not,
            // is then dropped from the map.
            foreach (var group in _liveEventsGroups.Values.Where(g => g.Active)) 
                group.Dispose();
            _liveEventsGroups.Clear();
        }
    }

	#endregion


	#region add, query and remove constraints

	/// <summary>
	///     Adds filter constraints to a particular group. If a group with such an id does not exist nothing will happen.
	/// </summary>
	/// <param name="groupId">The group id.</param>
	/// <param name="constraints">The constraints to be added.</param>
	public void AddLiveConstraints(Guid groupId, IEnumerable<IEventFilterConstraint> constraints)
	{
        lock (_sync)
        {
            if (_liveEventsGroups.TryGetValue(groupId, out var groupValue))
            {
                groupValue.AddConstraints(constraints);
            }
        }
    }

    /// <summary>
    ///     Queries if a group contains a particular filter constraint.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <param name="constraint">The constraint that shall be looked for.</param>
    /// <returns>True if the constraint is in the filter group, otherwise false.</returns>
    public bool ContainsLiveConstraint(Guid groupId, IEventFilterConstraint constraint)
	{
        lock (_sync)
        {
            // The && short-circuits, so an unknown group yields false without touching any group.
            return _liveEventsGroups.TryGetValue(groupId, out var groupValue) && 
                groupValue.ContainsConstraint(constraint);
        }
    }

    /// <summary>
    ///     Removes particular constraints from a group.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <param name="constraints">The constraints that shall be removed.</param>
    /// <returns>Always true.</returns>
    public bool RemoveLiveConstraints(Guid groupId, IEnumerable<IEventFilterConstraint> constraints)
	{
        lock (_sync)
        {
            if (_liveEventsGroups.TryGetValue(groupId, out var groupValue))
            {
                groupValue.RemoveConstraints(constraints);
            }

            // True is returned whether or not the group exists. Callers cannot use the result to
            // detect an unknown id.
            return true;
        }
    }

	/// <summary>
	///     Removes all filter constraints from a group.
	/// </summary>
	/// <param name="groupId">The group id.</param>
	public void ClearLiveConstraints(Guid groupId)
	{
        lock (_sync)
        {
            if (_liveEventsGroups.TryGetValue(groupId, out var groupValue))
            {
                groupValue.ClearConstraints();
            }
        }
    }

    /// <summary>
    ///     Gets all filter constraints from a group.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <returns>All constraints contained in the target group.</returns>
    public IEnumerable<IEventFilterConstraint> GetLiveConstraints(Guid groupId)
	{
        lock (_sync)
        {
            // An unknown group yields an empty array rather than null, so callers can enumerate
            // the result directly.
            return !_liveEventsGroups.TryGetValue(groupId, out var groupValue)
                ? Array.Empty<IEventFilterConstraint>()
                : groupValue.GetConstraints();
        }
    }
	
	#endregion


	#region add, query and remove event entity identifiers

    /// <summary>
    ///     Adds event identifiers to a particular group. If a group with such an id does not exist nothing will happen.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <param name="identifiers">The identifiers to be added.</param>
    public void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaEventEntityIdentifier> identifiers)
    {
        lock (_sync)
        {
            if (_liveEventsGroups.TryGetValue(groupId, out var groupValue))
            {
                groupValue.AddEventEntityIdentifiers(identifiers);
            }
        }
    }

    /// <summary>
    ///     Queries if a group contains a particular event identifier.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <param name="identifier">The identifier that shall be looked for.</param>
    /// <returns>True if the identifier is in the group, otherwise false.</returns>
    public bool ContainsLiveIdentifier(Guid groupId, ILantariaEventEntityIdentifier identifier)
    {
        lock (_sync)
        {
            return _liveEventsGroups.TryGetValue(groupId, out var groupValue) &&
                groupValue.ContainsEventEntityIdentifier(identifier);
        }
    }

    /// <summary>
    ///     Removes particular event identifiers from a group.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <param name="identifiers">The identifiers that shall be removed.</param>
    /// <returns>Always true.</returns>
    public bool RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaEventEntityIdentifier> identifiers)
    {
        lock (_sync)
        {
            if (_liveEventsGroups.TryGetValue(groupId, out var groupValue))
            {
                groupValue.RemoveEventEntityIdentifiers(identifiers);
            }

            // As with constraints, the result is true even for an unknown group.
            return true;
        }
    }

    /// <summary>
    ///     Removes all event identifiers from a group.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    public void ClearLiveIdentifiers(Guid groupId)
    {
        lock (_sync)
        {
            if (_liveEventsGroups.TryGetValue(groupId, out var groupValue))
            {
                groupValue.ClearEventEntityIdentifiers();
            }
        }
    }

    /// <summary>
    ///     Gets all event identifiers from a group.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <returns>All identifiers contained in the target group.</returns>
    public IEnumerable<ILantariaEventEntityIdentifier> GetLiveIdentifiers(Guid groupId)
    {
        lock (_sync)
        {
            // An unknown group gives an empty array, never null.
            return !_liveEventsGroups.TryGetValue(groupId, out var groupValue)
                ? Array.Empty<ILantariaEventEntityIdentifier>()
                : groupValue.GetEventEntityIdentifiers();
        }
    }

    #endregion


    #region start and stop streaming

    /// <summary>
    ///     Starts streaming of a particular group. The group id must be known.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <returns>True, if the group could be started. Otherwise false.</returns>
    public bool TryStartLiveGroup(Guid groupId)
	{
        lock (_sync)
        {
            if (_liveEventsGroups.TryGetValue(groupId, out var groupValue))
            {
                // Start runs inside the lock, so it cannot overlap with removal or clearing of the
                // same group.
                groupValue.Start();
                return true;
            }

            // False only means the id is unknown. Nothing is created for it.
            return false;
        }
    }

    /// <summary>
    ///     Starts streaming of a particular group. All historical events until the specified
    ///     depth will be sent. The group id must be known.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <param name="depthInPast">How much of the log data will be sent.</param>
    /// <returns>True, if the group could be started. Otherwise false.</returns>
    public bool TryStartLiveGroupWithDepthInPast(Guid groupId, TimeSpan depthInPast)
    {
        lock (_sync)
        {
            if (_liveEventsGroups.TryGetValue(groupId, out var groupValue))
            {
                // The depth is passed through unchanged. For example, a depth of one hour asks the
                // group to also send the last hour of logged events when it starts.
                groupValue.Start(depthInPast);
                return true;
            }

            return false;
        }
    }

    /// <summary>
    ///     Stops streaming of a particular group. The group id must be known.
    /// </summary>
    /// <param name="groupId">The group id.</param>
    /// <returns>True, if the group could be stopped. Otherwise false.</returns>
    public bool TryStopLiveGroup(Guid groupId)
	{
        lock (_sync)
        {
            if (_liveEventsGroups.TryGetValue(groupId, out var groupValue))
            {
                // The group stays registered after stopping and can be started again with the same
                // id.
                groupValue.Stop();
                return true;
            }

            return false;
        }
    }

	#endregion


	#region IHistoricalItemProvider<ILantariaEventItem> Members
	
	public event EventHandler<HistoricalItemReceivedEventArgs<ILantariaEventItem>> HistoricalItemReceived;

	#endregion

	#endregion


	#region Manipulation of events

	/// <summary>
	/// User events cannot be created through this provider, so this always throws.
	/// </summary>
	public void CreateUserEvent(ILantariaUserGeneratedEventItem eventItem)
	{
        throw new NotSupportedException();
    }

    public ILantariaUserGeneratedEventItem UpdateUserEvent(ILantariaUserGeneratedEventItem eventItem)
	{
        throw new NotSupportedException();
    }

    /// <summary>
    /// Existing event items are read-only here, and every call throws.
    /// </summary>
    public void UpdateEventItems(IEnumerable<ILantariaEventItem> eventItems)
	{
        throw new NotSupportedException();
    }

    public void DeleteEventItems(IEnumerable<ILantariaEventItem> eventItems)
	{
        throw new NotSupportedException();
    }
	
	#endregion


	#region Dispose

	/// <summary>
	///     Perform one time cleanup operation.
	/// </summary>
    public override void Dispose()
	{
        // Groups are cleared before the manager is disposed because each group was built with the
        // manager. Their cleanup therefore runs while the manager is still usable.
        ClearLiveGroups();
        _devicesLiveEventsManager.Dispose();
    }

    #endregion


    #region protected and private members

    
	/// <summary>
	///   Occurs when events are received.
	/// </summary>
	public event EventHandler<LiveEventsReceivedEventArgs> LiveEventsReceived;

    
	/// <summary>
	///     Handles live events received from a <see cref="DevicesLiveEventsGroup"/>.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="eventArgs">The event args.</param>
	void OnLiveEventsGroupEventsReceived(object sender, LiveEventsReceivedEventArgs eventArgs)
    {
        // dispatch the received events to the interested receiver
        LiveEventsReceived?.Invoke(this, eventArgs);
    }

    /// <summary>
    ///     Gets the devices data interface events reader.
    /// </summary>
    /// <param name="filter">The filter.</param>
    /// <returns>The devices data interface events reader.</returns>
    DevicesDataInterfaceEventsReader GetDataInterfaceEventsReader(EventFilter filter)
	{
		// A new reader is built on every call. The count and the event list are therefore read
		// separately and may differ if events arrive between the two calls.
		return new DevicesDataInterfaceEventsReader(filter, DevicesDataInterface);
	}
    #endregion
}
