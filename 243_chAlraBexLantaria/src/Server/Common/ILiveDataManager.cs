/*
 * Creates live data groups, each given a callback that takes the group and data items and returns
 * a bool, and removes them.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Server.Common
{
	public interface ILiveDataManager : IManager
	{
		ILiveDataGroup CreateGroup( Guid groupId, Func<ILiveDataGroup, IEnumerable<ILantariaDataItem>, bool> trySendData );

		void RemoveGroup( ILiveDataGroup liveDataGroup );
	}
}
