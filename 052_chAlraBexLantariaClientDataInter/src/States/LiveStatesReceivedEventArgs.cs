/*
 * Event data pairing a group id with a batch of state item notifications; the sequence reference
 * is kept as passed, so a lazy sequence is re-evaluated by each reader.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.States
{
    public class LiveStatesReceivedEventArgs:EventArgs
    {
        public Guid GroupId { get;}
        public IEnumerable<StateItemNotification> StateItemNotifications { get; }

        public LiveStatesReceivedEventArgs(Guid groupId, IEnumerable<StateItemNotification> stateItemNotifications)
        {
            GroupId = groupId;
            StateItemNotifications = stateItemNotifications;
        }
    }
}
