/*
 * Abstract base that keeps a filter and switches for item loading and counting behind one lock,
 * and leaves the data work to subclasses. Setting Filter runs UpdateAccordingToNewFilter and then
 * ApplyAccordingToNewFilter with a full refresh, and raises ItemsLoadingFinished after the lock is
 * released when the update returned true. The synchronous LoadItems and CountItems validate the
 * filter under the lock before calling the subclass. Subclasses report asynchronous results
 * through the protected Notify methods, which clear the running flags and raise the matching
 * events.
 */
using System;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Items;


namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers;

public abstract class FilterController<TFilter, TItem> where TFilter : Filter where TItem : ILantariaItem {
    private TFilter m_filter;

    /// <summary>
    /// Set when counting is activated and cleared by deactivation or by either counting
    /// notification; ItemsCountingRunning reads it under SyncLock.
    /// </summary>
    private bool m_itemsCountingRunning;

    private bool m_itemsLoadingActive;

    private bool m_itemsCountingActive;

    /// <summary>
    /// Protected, so subclasses can lock on the same object that the property setters and the
    /// synchronous calls use.
    /// </summary>
    protected readonly object SyncLock = new object();

    public abstract void CancelRunningFilter();

    protected abstract bool UpdateAccordingToNewFilter();

    protected abstract bool ApplyAccordingToNewFilter(bool forceFullRefresh);

    protected abstract TItem[] LoadItemsSync();

    protected abstract void ActivateItemsLoading();

    protected abstract void DeactivateItemsLoading();

    protected abstract long CountItemsSync();

    protected abstract void ActivateItemsCounting();

    protected abstract void DeactivateItemsCounting();

    public event EventHandler ItemsLoadingFinished;

    public event EventHandler ItemsLoadingError;

    public event EventHandler<EventArgs<long>> ItemsCountingFinished;

    public event EventHandler ItemsCountingError;

    public TFilter Filter {
        get {
            return m_filter;
        }
        // Assigning the current filter again does nothing. The event is raised after the lock is
        // released, so its handlers do not run while SyncLock is held.
        set {
            bool notify = false;
            lock (SyncLock) {
                if (value != m_filter) {
                    m_filter = value;
                    notify = UpdateAccordingToNewFilter();
                    // The result of the apply step is ignored here; whether the event is raised
                    // depends only on the update step.
                    ApplyAccordingToNewFilter(forceFullRefresh: true);
                }
            }

            if (notify) {
                NotifyItemLoadingFinished();
            }
        }
    }

    public bool ItemsLoadingActive {
        get {
            return m_itemsLoadingActive;
        }
        set {
            lock (SyncLock) {
                // If the subclass throws LantariaServerException, the flag is restored and an
                // InvalidOperationException without a message is thrown instead. Any other
                // exception leaves the new value in place.
                if (m_itemsLoadingActive != value) {
                    bool currentValue = m_itemsLoadingActive;
                    try {
                        m_itemsLoadingActive = value;
                        if (m_itemsLoadingActive) {
                            ActivateItemsLoading();
                        } else {
                            DeactivateItemsLoading();
                        }
                    } catch (LantariaServerException) {
                        m_itemsLoadingActive = currentValue;
                        throw new InvalidOperationException();
                    }
                }
            }
        }
    }

    public virtual bool IsCountingSupported {
        get {
            return true;
        }
    }

    public bool ItemsLoadingRunning {
        get;
        set;
    }

    public bool ItemsCountingActive {
        get {
            return m_itemsCountingActive;
        }
        set {
            lock (SyncLock) {
                if (m_itemsCountingActive != value) {
                    m_itemsCountingActive = value;
                    if (m_itemsCountingActive) {
                        ActivateItemsCounting();
                        // Counting is marked running right after activation, and goes back to
                        // false on deactivation or when a counting notification arrives.
                        m_itemsCountingRunning = true;
                    } else {
                        DeactivateItemsCounting();
                        m_itemsCountingRunning = false;
                    }
                }
            }
        }
    }

    public bool ItemsCountingRunning {
        get {
            lock (SyncLock) {
                return m_itemsCountingRunning;
            }
        }
    }

    public void UpdateFilter() {
        // The update result is discarded, so unlike the Filter setter this never raises
        // ItemsLoadingFinished.
        UpdateAccordingToNewFilter();
    }

    public void ApplyFilter(bool forceFullRefresh) {
        bool notify;
        lock (SyncLock) {
            ItemsLoadingRunning = true;
            // Here a false result from the subclass means loading is already done, and
            // ItemsLoadingFinished is raised at once after the lock. A true result leaves
            // ItemsLoadingRunning set until a Notify call clears it.
            notify = !ApplyAccordingToNewFilter(forceFullRefresh);
        }

        if (notify) {
            NotifyItemLoadingFinished();
        }
    }

    public TItem[] LoadItems() {
        lock (SyncLock) {
            // Throws InvalidOperationException for a missing or invalid filter before the subclass
            // is reached.
            CheckFilter();
            return LoadItemsSync();
        }
    }

    public long CountItems() {
        lock (SyncLock) {
            CheckFilter();
            return CountItemsSync();
        }
    }


    /// <summary>
    /// Subclasses call this without taking SyncLock, and the event handlers run on the caller's
    /// thread.
    /// </summary>
    protected void NotifyItemLoadingFinished() {
        ItemsLoadingRunning = false;
        this.ItemsLoadingFinished?.Invoke(this, System.EventArgs.Empty);
    }

    protected void NotifyItemLoadingError() {
        ItemsLoadingRunning = false;
        this.ItemsLoadingError?.Invoke(this, System.EventArgs.Empty);
    }

    protected void NotifyItemCountingFinished(long count) {
        m_itemsCountingRunning = false;
        this.ItemsCountingFinished?.Invoke(this, new EventArgs<long>(count));
    }

    protected void NotifyItemCountingError() {
        m_itemsCountingRunning = false;
        this.ItemsCountingError?.Invoke(this, System.EventArgs.Empty);
    }

    private void CheckFilter() {
        if (Filter == null) {
            throw new InvalidOperationException("Filter must be set.");
        }
        // The time-range mode reported by validation is discarded; only whether validation passes
        // matters.
        if (!Filter.ValidateFilter(out TimeRangeSelectionMode? _)) {
            throw new InvalidOperationException("Filter validation failed.");
        }
    }


}
