/*
 * Disposable writer returned by IStatesAccess.GetWriter that inserts, updates or deletes state
 * items, one item per call.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IStatesWriter : IDisposable
    {
        void Insert (ILantariaStateItem item);
        void Update (ILantariaStateItem item);
        void Delete (ILantariaStateItem item);
    }
}
