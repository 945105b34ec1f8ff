/*
 * Reads states from storage through a ManagedLifeCycleObject, whose factory opens the real reader
 * from the storage manager's states access with the given filter.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Threading;

internal class StatesReader : IStatesReader
{
    private readonly ManagedLifeCycleObject<IStatesReader> _statesReaderReaderLifecycleManager;

    public StatesReader(IStorageManager storageManager, StatesFilter filter)
    {
        ch.AlraBex.Lantaria.ExceptionHelper.ThrowIfNull(storageManager, nameof(storageManager));
        ch.AlraBex.Lantaria.ExceptionHelper.ThrowIfNull(filter, nameof(filter));

        _statesReaderReaderLifecycleManager = ManagedLifeCycleObject<IStatesReader>.Instantiate(() => storageManager.StatesAccess.ExecuteReader(filter), $"{nameof(StatesReader)}");
    }

    public Boolean TryRead(out ILantariaStateItem? stateItem)
    {
        // The watchdog timer is reset before each read, so every call counts as activity on the
        // managed reader.
        _statesReaderReaderLifecycleManager.ResetWatchdogTimer();
        return _statesReaderReaderLifecycleManager.InvokedObject.TryRead(out stateItem);
    }

    public void Dispose()
    {
        // The underlying reader is reached only through the lifecycle manager, which is disposed
        // here.
        _statesReaderReaderLifecycleManager.Dispose();
    }
}
