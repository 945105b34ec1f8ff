/*
 * Disposable reader that yields event items one at a time through TryRead.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Events
{
    public interface IDataInterfaceEventsReader : IDisposable
    {
        ILantariaEventItem CurrentItem { get; }

        bool TryRead(out ILantariaEventItem eventItem);
    }
}
