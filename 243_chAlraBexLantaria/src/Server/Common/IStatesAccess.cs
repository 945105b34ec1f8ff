/*
 * Contract for state storage: a filter yields an IStatesReader, a count or an existence check,
 * GetWriter yields an IStatesWriter, and the access is disposable.
 */
using System;
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IStatesAccess : IDisposable
    {
        IStatesReader ExecuteReader (StatesFilter filter);

        long CalculateStatesCount (StatesFilter filter, CancellationToken cancellationToken = default);

        bool HasStates (StatesFilter filter);

        IStatesWriter GetWriter ();
    }
}
