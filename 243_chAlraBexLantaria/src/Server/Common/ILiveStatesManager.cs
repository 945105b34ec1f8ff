/*
 * Creates live states groups from a Guid and a bool-returning callback for state item
 * notifications, and removes them.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Server.Common
{
	public interface ILiveStatesManager : IManager
	{
		ILiveStatesGroup CreateGroup( Guid groupId, Func<ILiveStatesGroup, IEnumerable<StateItemNotification>, bool> sendStateNotifications );

		void RemoveGroup( ILiveStatesGroup liveStatesGroup );
	}
}
