/*
 * Disposable writer returned by IEventsAccess.GetWriter that inserts, updates or deletes event
 * items, one item per call.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IEventsWriter : IDisposable
    {
        void Insert (ILantariaEventItem item);
        void Update (ILantariaEventItem item);
        void Delete (ILantariaEventItem item);
    }
}
