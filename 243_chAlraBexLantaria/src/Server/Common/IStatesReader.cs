/*
 * Disposable state reader returned by IStatesAccess.ExecuteReader; TryRead outputs one state item
 * per call.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public interface IStatesReader : IDisposable
    {
        bool TryRead (out ILantariaStateItem stateItem);
    }
}
