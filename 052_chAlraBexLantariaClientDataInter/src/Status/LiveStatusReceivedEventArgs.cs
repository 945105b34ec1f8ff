/*
 * Event data pairing a group id with a batch of status item notifications; the sequence reference
 * is kept as passed, so a lazy sequence is re-evaluated by each reader.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Status
{
    public class LiveStatusReceivedEventArgs:EventArgs
    {
        public Guid GroupId { get;}
        public IEnumerable<StatusItemNotification> StatusItemNotifications { get; }

        public LiveStatusReceivedEventArgs(Guid groupId, IEnumerable<StatusItemNotification> statusItemNotifications)
        {
            GroupId = groupId;
            StatusItemNotifications = statusItemNotifications;
        }
    }
}
