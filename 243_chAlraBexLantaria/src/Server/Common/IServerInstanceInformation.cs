/*
 * Server instance details: an observable collection of used IP endpoints and the start time.
 */
using System;
using System.Collections.ObjectModel;
using System.Net;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IServerInstanceInformation
    {
        ObservableCollection<IPEndPoint> UsedEndPoint { get; }

		DateTime StartTime { get; }
	}
}
