/*
 * Event data pairing a group id with a batch of event item notifications; the sequence reference
 * is stored as passed, so a lazily evaluated sequence is re-evaluated by each reader.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Events
{
    public class LiveEventsReceivedEventArgs:EventArgs
    {
        public Guid GroupId { get;}
        public IEnumerable<EventItemNotification> EventItemNotifications { get; }

        public LiveEventsReceivedEventArgs(Guid groupId, IEnumerable<EventItemNotification> eventItemNotifications)
        {
            GroupId = groupId;
            EventItemNotifications = eventItemNotifications;
        }
    }
}
