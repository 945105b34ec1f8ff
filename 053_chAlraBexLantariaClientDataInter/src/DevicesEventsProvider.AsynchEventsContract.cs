/*
 * Serves live device events. Each live group is a DevicesLiveEventsGroup built on one
 * DevicesLiveEventsManager that all groups share, and that manager is created from the sub data
 * interfaces. Groups are kept in a dictionary keyed by Guid and guarded by m_sync. Every group
 * operation looks the group up by id and, for an unknown id, does nothing or returns false or an
 * empty array. Events raised by a group are re-raised through LiveEventsReceived. Historical
 * queries, readers and writing throw NotSupportedException. Dispose clears the groups before it
 * disposes the shared manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Events;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices
{
  internal class DevicesEventsProvider : BaseProvider, IEventsProvider, IHistoricalItemProvider<ILantariaEventItem>, IProvider
  {
    public event EventHandler<HistoricalItemReceivedEventArgs<ILantariaEventItem>> HistoricalItemReceived;

    public event EventHandler<LiveEventsReceivedEventArgs> LiveEventsReceived;

    /// <summary>
    /// Every public group method takes this lock, so group calls such as Start or AddConstraints
    /// also run while it is held.
    /// </summary>
    private readonly object m_sync = new object();
    /// <summary>
    /// Keyed by the GroupId that each group assigns to itself when AddLiveGroup creates it.
    /// </summary>
    private readonly Dictionary<Guid, DevicesLiveEventsGroup> m_liveEventsGroups = new Dictionary<Guid, DevicesLiveEventsGroup>();
    /// <summary>
    /// Passed to every group at creation and disposed only in Dispose, after the groups are
    /// cleared.
    /// </summary>
    private readonly DevicesLiveEventsManager m_devicesLiveEventsManager;

    public int LiveGroupCount
    {
      get
      {
        // Read under the lock so the count agrees with concurrent add and remove calls.
        lock (this.m_sync)
          return this.m_liveEventsGroups.Count;
      }
    }

    /// <summary>
    /// These three flags match the code below: only the live-group members work, and the historical
    /// and writing members throw NotSupportedException.
    /// </summary>
    public bool AreLiveEventsSupported
    {
      get
      {
        return true;
      }
    }

    public bool AreHistoricalEventsSupported
    {
      get
      {
        return false;
      }
    }

    public bool IsWritingSupported
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Throws ArgumentNullException for a null subDataInterfaces; devicesDataInterface is passed to
    /// BaseProvider without a check here.
    /// </summary>
    public DevicesEventsProvider(IDevicesDataInterface devicesDataInterface, IEnumerable<ISubSystemDevicesDataInterface> subDataInterfaces)
      : base(devicesDataInterface)
    {
      if (subDataInterfaces == null)
        throw new ArgumentNullException("subDataInterfaces");

      this.m_devicesLiveEventsManager = new DevicesLiveEventsManager(subDataInterfaces);
    }

    public long GetEventsCount(EventFilter filter)
    {
      throw new NotSupportedException();
    }

    public void GetEventsAsynch(Guid requestId, EventFilter filter)
    {
      throw new NotSupportedException();
    }

    public IDataInterfaceEventsReader GetReader(EventFilter filter)
    {
      throw new NotSupportedException();
    }

    public void CancelRequest(Guid requestId)
    {
      throw new NotSupportedException();
    }

    public IEnumerable<ILantariaEventItem> GetEvents(EventFilter filter)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// The group is inserted under its own GroupId, and Dictionary.Add throws ArgumentException if
    /// that id is already present. The forwarding handler is attached inside the lock, so the group
    /// is never listed without it.
    /// </summary>
    public Guid AddLiveGroup()
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = new DevicesLiveEventsGroup(this.m_devicesLiveEventsManager);
        this.m_liveEventsGroups.Add(group.GroupId, group);
        group.EventsReceived += new EventHandler<LiveEventsReceivedEventArgs>(this.OnLiveEventsGroupEventsReceived);
        return group.GroupId;
      }
    }

    public bool ContainsLiveGroup(Guid groupId)
    {
      lock (this.m_sync)
        return this.m_liveEventsGroups.ContainsKey(groupId);
    }

    /// <summary>
    /// An unknown id is ignored. The handler is detached before removal so the group stops
    /// forwarding to LiveEventsReceived. Unlike ClearLiveGroups, this does not dispose the group.
    /// </summary>
    public void RemoveLiveGroup(Guid groupId)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = (DevicesLiveEventsGroup) null;
        if (!this.m_liveEventsGroups.TryGetValue(groupId, out group))
          return;
        group.EventsReceived -= new EventHandler<LiveEventsReceivedEventArgs>(this.OnLiveEventsGroupEventsReceived);
        this.m_liveEventsGroups.Remove(groupId);
      }
    }

    public void ClearLiveGroups()
    {
      lock (this.m_sync)
      {
        // Only groups whose Active is true are disposed here; afterwards every group, active or
        // not, is dropped from the dictionary.
        foreach (DevicesLiveEventsGroup devicesLiveEventsGroup in this.m_liveEventsGroups.Values.Where<DevicesLiveEventsGroup>((Func<DevicesLiveEventsGroup, bool>) (g => g.Active)))
          devicesLiveEventsGroup.Dispose();
        this.m_liveEventsGroups.Clear();
      }
    }

    /// <summary>
    /// An unknown group id returns silently, as in the other constraint and identifier methods.
    /// </summary>
    public void AddLiveConstraints(Guid groupId, IEnumerable<IEventFilterConstraint> constraints)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group1 = (DevicesLiveEventsGroup) null;
        if (!this.m_liveEventsGroups.TryGetValue(groupId, out group1))
          return;
        group1.AddConstraints(constraints);
      }
    }

    public bool ContainsLiveConstraint(Guid groupId, IEventFilterConstraint constraint)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = (DevicesLiveEventsGroup) null;
        return this.m_liveEventsGroups.TryGetValue(groupId, out group) && group.ContainsConstraint(constraint);
      }
    }

    /// <summary>
    /// Returns true even when groupId is unknown, so the result does not report whether anything
    /// was removed.
    /// </summary>
    public bool RemoveLiveConstraints(Guid groupId, IEnumerable<IEventFilterConstraint> constraints)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = (DevicesLiveEventsGroup) null;
        if (this.m_liveEventsGroups.TryGetValue(groupId, out group))
          group.RemoveConstraints(constraints);
        return true;
      }
    }

    public void ClearLiveConstraints(Guid groupId)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = (DevicesLiveEventsGroup) null;
        if (!this.m_liveEventsGroups.TryGetValue(groupId, out group))
          return;
        group.ClearConstraints();
      }
    }

    /// <summary>
    /// An unknown id yields a new empty array, not null; otherwise the result is whatever the
    /// group's GetConstraints returns.
    /// </summary>
    public IEnumerable<IEventFilterConstraint> GetLiveConstraints(Guid groupId)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = (DevicesLiveEventsGroup) null;
        if (!this.m_liveEventsGroups.TryGetValue(groupId, out group))
          return (IEnumerable<IEventFilterConstraint>) new IEventFilterConstraint[0];
        else
          return group.GetConstraints();
      }
    }

    public void AddLiveIdentifiers(Guid groupId, IEnumerable<ILantariaEventEntityIdentifier> identifiers)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = (DevicesLiveEventsGroup) null;
        if (!this.m_liveEventsGroups.TryGetValue(groupId, out group))
          return;
        group.AddEventEntityIdentifiers(identifiers);
      }
    }

    public bool ContainsLiveIdentifier(Guid groupId, ILantariaEventEntityIdentifier identifier)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = (DevicesLiveEventsGroup) null;
        return this.m_liveEventsGroups.TryGetValue(groupId, out group) && group.ContainsEventEntityIdentifier(identifier);
      }
    }

    /// <summary>
    /// Like RemoveLiveConstraints, this returns true whether or not the group exists.
    /// </summary>
    public bool RemoveLiveIdentifiers(Guid groupId, IEnumerable<ILantariaEventEntityIdentifier> identifiers)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = (DevicesLiveEventsGroup) null;
        if (this.m_liveEventsGroups.TryGetValue(groupId, out group))
          group.RemoveEventEntityIdentifiers(identifiers);
        return true;
      }
    }

    public void ClearLiveIdentifiers(Guid groupId)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = (DevicesLiveEventsGroup) null;
        if (!this.m_liveEventsGroups.TryGetValue(groupId, out group))
          return;
        group.ClearEventEntityIdentifiers();
      }
    }

    /// <summary>
    /// An unknown id yields an empty array, so callers can enumerate the result without a null
    /// check.
    /// </summary>
    public IEnumerable<ILantariaEventEntityIdentifier> GetLiveIdentifiers(Guid groupId)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = (DevicesLiveEventsGroup) null;
        if (!this.m_liveEventsGroups.TryGetValue(groupId, out group))
          return (IEnumerable<ILantariaEventEntityIdentifier>) new ILantariaEventEntityIdentifier[0];
        else
          return group.GetEventEntityIdentifiers();
      }
    }

    /// <summary>
    /// Returns false only for an unknown id; otherwise the group's Start is called and true is
    /// returned, and any exception from Start propagates.
    /// </summary>
    public bool TryStartLiveGroup(Guid groupId)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = (DevicesLiveEventsGroup) null;
        if (!this.m_liveEventsGroups.TryGetValue(groupId, out group))
          return false;
        group.Start();
        return true;
      }
    }

    /// <summary>
    /// Same lookup as TryStartLiveGroup, but depthInPast is passed to the group's Start overload.
    /// </summary>
    public bool TryStartLiveGroupWithDepthInPast(Guid groupId, TimeSpan depthInPast)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = (DevicesLiveEventsGroup) null;
        if (!this.m_liveEventsGroups.TryGetValue(groupId, out group))
          return false;
        group.Start(depthInPast);
        return true;
      }
    }

    /// <summary>
    /// Returns false only for an unknown id; otherwise the group's Stop is called while the lock is
    /// held.
    /// </summary>
    public bool TryStopLiveGroup(Guid groupId)
    {
      lock (this.m_sync)
      {
        DevicesLiveEventsGroup group = (DevicesLiveEventsGroup) null;
        if (!this.m_liveEventsGroups.TryGetValue(groupId, out group))
          return false;
        group.Stop();
        return true;
      }
    }

    public void CreateUserEvent(ILantariaUserGeneratedEventItem eventItem)
    {
      throw new NotSupportedException();
    }

    public ILantariaUserGeneratedEventItem UpdateUserEvent(ILantariaUserGeneratedEventItem eventItem)
    {
      throw new NotSupportedException();
    }

    public void UpdateEventItems(IEnumerable<ILantariaEventItem> eventItems)
    {
      throw new NotSupportedException();
    }

    public void DeleteEventItems(IEnumerable<ILantariaEventItem> eventItems)
    {
      throw new NotSupportedException();
    }

    /// <summary>
    /// Groups are disposed and cleared first, then the manager they were all built on is disposed.
    /// </summary>
    public override void Dispose()
    {
      this.ClearLiveGroups();
      this.m_devicesLiveEventsManager.Dispose();
    }

    /// <summary>
    /// Re-raises a group's events with this provider as sender. The handler is copied to a local
    /// first, so an unsubscribe between the null check and the call cannot lead to a
    /// NullReferenceException.
    /// </summary>
    private void OnLiveEventsGroupEventsReceived(object sender, LiveEventsReceivedEventArgs eventArgs)
    {
      EventHandler<LiveEventsReceivedEventArgs> eventHandler = this.LiveEventsReceived;
      if (eventHandler == null)
        return;
      eventHandler((object) this, eventArgs);
    }
  }
}
