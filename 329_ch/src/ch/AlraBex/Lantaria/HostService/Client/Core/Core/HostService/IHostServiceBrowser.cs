/*
 * Contract for a disposable browser that, between StartBrowsing and StopBrowsing, holds
 * HostServiceClient instances by string identifier and raises events as they come and go.
 */
using System;

namespace ch.AlraBex.Lantaria.HostService.Client.Core.Core.HostService
{
    public interface IHostServiceBrowser : IDisposable
    {
        int Count { get; }

        HostServiceClient this[string identifier]
        {
            get;
        }

        bool Contains(string identifier);

        void StartBrowsing();

        void StopBrowsing();
        event LanneNoBrowserEventHandler? HostServiceAdded;
        event LanneNoBrowserEventHandler? HostServiceRemoved;
    }
}
