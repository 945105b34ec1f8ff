/*
 * Runs a component through a fixed lifecycle: Initialize moves it from NotInitialized or Stopped
 * to Stopped, Start moves it from Stopped to Running, Stop returns it to Stopped, Uninitialize
 * moves Stopped to NotInitialized, and Dispose ends it in Disposed. Each lifecycle method takes
 * _syncLock, so these calls run one at a time, and changes state only through SetState. SetState
 * checks the allowed previous states under a reader-writer lock and then raises StateChanged.
 * Subclasses do the real work in OnInitialize, OnStart, OnStop and OnUninitialize. Errors from
 * those hooks are logged and swallowed unless IsUnwrappable says otherwise, so the state still
 * advances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using ch.AlraBex.Lantaria.Licensing;

namespace ch.AlraBex.Lantaria.Server.Common;

public abstract class CoreComponent : ICoreComponent
{
    /// <summary>
    /// Makes the lifecycle methods wait for each other. _stateLock separately guards reads and
    /// writes of _state, so State can be read while a transition is in progress.
    /// </summary>
    private readonly object _syncLock = new();
    private static Logger s_logger = LoggerProvider.GetLogger(nameof(CoreComponent));

    #region ICoreComponent

    public abstract ComponentIdentifier ComponentId { get; }

    public bool IsUserActivable => this.ComponentId.IsUserActivable;

    public abstract IEnumerable<ComponentIdentifier> ComponentsDependencies { get; }


    /// <summary>
    /// Once the component is disposed, this returns Disposed without touching the lock, because
    /// Dispose has already disposed _stateLock. Otherwise it reads _state under the read lock.
    /// </summary>
    public ComponentState State
    {
        get
        {
            if (_state == ComponentState.Disposed)
            {
                return ComponentState.Disposed;
            }
            try
            {
                _stateLock.EnterReadLock();
                return _state;
            }
            catch (SynchronizationLockException)
            {
                return ComponentState.Disposed;
            }
            finally
            {
                _stateLock.ExitReadLock();
            }
        }
    }

    public void Initialize()
    {
        if (_state == ComponentState.Disposed)
        {
            throw new ObjectDisposedException("Core component is disposed; cannot initialize it.");
        }

        lock (_syncLock)
        {
            // Throws InvalidOperationException unless the state is NotInitialized or Stopped, so
            // Initialize may run again after Stop but not while Running.
            SetState(ComponentState.Initializing, ComponentState.NotInitialized, ComponentState.Stopped);

            try
            {
                this.OnInitialize();
            }
            catch (Exception e)
            {
                // Any other error from OnInitialize is logged and dropped, so the state still
                // reaches Stopped.
                if (e.IsUnwrappable())
                {
                    throw;
                }
                s_logger.Error(e,
                              "An error occurred while initializing the core component '{0}'",
                              this.ComponentId.ToString());
            }

            SetState(ComponentState.Stopped, ComponentState.Initializing);
        }
    }

    public void Uninitialize()
    {
        if (_state == ComponentState.Disposed)
        {
            throw new ObjectDisposedException("Core component is disposed; cannot uninitialize it.");
        }

        lock (_syncLock)
        {
            // Uninitialize is accepted only from Stopped, so a running component must be stopped
            // first.
            SetState(ComponentState.Uninitializing, ComponentState.Stopped);

            try
            {
                this.OnUninitialize();
            }
            catch (Exception e)
            {
                if (e.IsUnwrappable())
                {
                    throw;
                }
                s_logger.Error(e,
                              "An error occurred while uninitializing the core component '{0}'",
                              this.ComponentId.ToString());
            }

            SetState(ComponentState.NotInitialized, ComponentState.Uninitializing);
        }
    }

    public bool Start()
    {
        if (_state == ComponentState.Disposed)
        {
            throw new ObjectDisposedException("Core component is disposed; cannot start it.");
        }

        lock (_syncLock)
        {
            // Only a Stopped component can start, which means Initialize must have completed
            // first.
            SetState(ComponentState.Starting, ComponentState.Stopped);

            bool isRunning = false;

            try
            {
                isRunning = this.OnStart();
            }
            catch (LicenseException ex)
            {
                s_logger.Warning(ex);
                SetState(ComponentState.Stopped);
                return false;
            }
            catch (Exception e)
            {
                if (e.IsUnwrappable())
                {
                    throw;
                }
                s_logger.Error(e,
                              "An error occurred while starting the core component '{0}'",
                              this.ComponentId.ToString());
            }

            // isRunning is still false when OnStart threw a swallowed exception, so both a false
            // result and a failure fall back to Stopped and return false.
            if (isRunning)
            {
                SetState(ComponentState.Running, ComponentState.Starting);
                return true;
            }
            SetState(ComponentState.Stopped);            
            return false;
        }
    }

    public void Stop()
    {
        if (_state == ComponentState.Disposed)
        {
            throw new ObjectDisposedException("Core component is disposed; cannot stop it.");
        }

        lock (_syncLock)
        {
            s_logger.Debug("Stopping CoreComponent: {0}.", this.GetType().Name);

            // Stop is accepted only from Running, so stopping a component that was never started
            // throws InvalidOperationException.
            SetState(ComponentState.Stopping, ComponentState.Running);

            try
            {
                this.OnStop();
                s_logger.Debug("Done stopping CoreComponent: {0}.", this.GetType().Name);
            }
            catch (Exception e)
            {
                if (e.IsUnwrappable())
                {
                    throw;
                }
                s_logger.Error(e,
                              "An error occurred while stopping the core component '{0}'",
                              this.ComponentId.ToString());
            }

            SetState(ComponentState.Stopped, ComponentState.Stopping);
        }
    }

    public event EventHandler<ICoreComponent, EventArgs> StateChanged;

    #endregion

    #region IDisposable Members

    /// <summary>
    /// Repeated calls return at once. Disposing and Disposed are set with no prerequisite states,
    /// so Dispose works from any state. OnDispose calls the subclass hooks directly rather than
    /// going through Stop and Uninitialize.
    /// </summary>
    public void Dispose()
    {
        if (_state == ComponentState.Disposed)
        {
            return;
        }
        lock (_syncLock)
        {
            SetState(ComponentState.Disposing);
            this.OnDispose();
            SetState(ComponentState.Disposed);
            // Taking and releasing the write lock makes Dispose wait until no other thread holds a
            // read lock before the lock object is disposed.
            try
            {
                _stateLock.EnterWriteLock();
            }
            finally
            {
                _stateLock.ExitWriteLock();
            }
            _stateLock.Dispose();
        }
    }

    #endregion

    protected CoreComponent()
    {
    }

    /// <summary>
    /// Called whatever the current state is, so overrides of OnStop and OnUninitialize may run for
    /// a component that never started. Each hook has its own try, so an error in OnStop still lets
    /// OnUninitialize run.
    /// </summary>
    protected virtual void OnDispose()
    {
        try
        {
            this.OnStop();
        }
        catch (Exception ex)
        {
            s_logger.Error(ex,
                          "An error occurred while stopping the core component '{0}'",
                          this.ComponentId.ToString());
        }
        try
        {
            this.OnUninitialize();
        }
        catch (Exception ex)
        {
            s_logger.Error(ex,
                          "An error occurred while uninitializing the core component '{0}'",
                          this.ComponentId.ToString());
        }
    }

    protected abstract void OnInitialize();
    protected abstract void OnUninitialize();
    protected abstract bool OnStart();
    protected abstract void OnStop();

    /// <summary>
    /// An empty prerequisite list skips the check. Otherwise the current state must be one of those
    /// listed, or InvalidOperationException is thrown. The message joins the states with " or " and
    /// trims the trailing separator, so (NotInitialized, Stopped) gives "NotInitialized or
    /// Stopped".
    /// </summary>
    private void SetState(ComponentState state, params ComponentState[] prequisiteStates)
    {
        try
        {
            _stateLock.EnterWriteLock();
            if (prequisiteStates.Any() && !prequisiteStates.Contains(_state))
            {
                string or = " or ";
                StringBuilder prequisiteStatesStr = new StringBuilder();
                prequisiteStates.ForEach(s =>
                    {
                        prequisiteStatesStr.Append(s);
                        prequisiteStatesStr.Append(or);
                    });
                throw new InvalidOperationException(
                    $"Cannot set state '{state}' while the current state is '{prequisiteStatesStr.ToString(0, prequisiteStatesStr.Length - or.Length)}' (actual state= '{_state}').");
            }
            _state = state;
        }
        catch (SynchronizationLockException)
        {
            // A lock failure is ignored only once the component is Disposed. In that case the
            // method returns before the notification, so no StateChanged is raised.
            if (_state != ComponentState.Disposed)
            {
                throw;
            }
            return;
        }
        finally
        {
            _stateLock.ExitWriteLock();
        }
        // Raised after the write lock is released, so handlers can read State. The caller still
        // holds _syncLock, so handlers run inside the lifecycle call.
        NotifyStateChanged();
    }

    private void NotifyStateChanged()
    {
        this.StateChanged?.Invoke(this, EventArgs.Empty);
    }


    private ComponentState _state;
    /// <summary>
    /// Recursion is allowed so that a thread already holding this lock can enter it again.
    /// </summary>
    private readonly ReaderWriterLockSlim _stateLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
}
