using System;
using System.Collections.Generic;
using System.ComponentModel;

using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Server.Common
{
    /// <summary>
    /// Contains configuration information to be lated edited by a user.
    /// </summary>
    public interface IServerGlobalConfiguration : IDefinedObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Started state of each core component, keyed by component identifier. SetComponentStarted
        /// updates it: a component marked started is started again at the next server startup, and
        /// one marked not started is skipped. Because the interface raises property change
        /// notifications, editors can watch these values.
        /// </summary>
        IReadOnlyDictionary<Guid, bool> ComponentsStarted { get; }

        /// <summary>
        /// Gets or sets the name of the server instance.
        /// </summary>
        /// <value>
        /// The name of the server instance.
        /// </value>
        string InstanceName { get; set; }

        /// <summary>
        /// Gets the ntp server IP address or DNS hostname.
        /// </summary>
        /// <value>
        /// The ntp server
        /// </value>
        string NtpServer { get; }

        /// <summary>
        /// Gets the server prefix.
        /// </summary>
        /// <value>
        /// The server prefix.
        /// </value>
        /// <remarks>
        /// The prefix is used for the server's hostname.
        /// </remarks>
        string ServerPrefix { get; }

        /// <summary>
        /// Sets the component started state.
        /// </summary>
        /// <param name="coreComponentIdentifier">The core component identifier.</param>
        /// <param name="started">if set to <c>true</c> the component started succeesfully and will be started at next server startup.</param>
        void SetComponentStarted(Guid coreComponentIdentifier, bool started);
    }
}
