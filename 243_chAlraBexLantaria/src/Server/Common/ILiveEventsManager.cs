/*
 * Creates and removes live events groups; each group is created from a Guid and a callback that
 * receives the group and event item notifications and returns a bool.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.Common
{
	public interface ILiveEventsManager : IManager
	{
		ILiveEventsGroup CreateGroup( Guid groupId,
                                      Func<ILiveEventsGroup
                                         , IEnumerable<EventItemNotification>
                                         , bool
                                       > sendEventNotifications
                                    );

		void RemoveGroup( ILiveEventsGroup liveEventsGroup );
	}
}
