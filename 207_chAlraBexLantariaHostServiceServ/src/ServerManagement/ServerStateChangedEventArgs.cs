/*
 * Wraps a server state change notification as event arguments and exposes its description and
 * registration state as properties that read the wrapped notification on each access.
 */
using System;

namespace ch.AlraBex.Lantaria.HostService.Services.ServerManagement
{
    public class ServerStateChangedEventArgs : EventArgs
    {
        public ServerStateChangeNotification ServerStateChangeNotification { get; }
        public ServerDescription ServerDescription => ServerStateChangeNotification.ServerDescription;
        public RegistrationState RegistrationState => ServerStateChangeNotification.RegistrationState;

        public ServerStateChangedEventArgs(ServerStateChangeNotification serverStateChangeNotification)
        {
            // Rejecting null here lets both pass-through properties dereference the notification
            // without their own checks.
            ServerStateChangeNotification = serverStateChangeNotification ?? throw new ArgumentNullException(nameof(serverStateChangeNotification));
        }
    }
}
