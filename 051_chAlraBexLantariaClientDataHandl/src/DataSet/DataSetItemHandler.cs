namespace ch.AlraBex.Lantaria.Client.DataHandling.DataSet;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Threading;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria;

/// <summary>
/// DataSetItemHandler queues data items and forwards them to its destination, dropping the backlog when it grows too large or too old.
/// </summary>
internal class DataSetItemHandler
{
    /// <summary>
    /// Pairs a batch of items with the time it was queued, so the consumer can measure how long the
    /// batch waited.
    /// </summary>
    private sealed class QueueEntry(DateTime arrivalDateTime, IEnumerable<ILantariaDataItem> items)
    {
        public DateTime ArrivalDateTime { get; } = arrivalDateTime;

        public IEnumerable<ILantariaDataItem> Items { get; } = items ?? throw new ArgumentNullException(global::StringTable.Get(16566));
    }

    private const int ABSOLUTE_MAX_SIZE = 100;

    private readonly bool m_useDuration;
    private readonly int m_count;
    private readonly TimeSpan m_duration;

    private DataItemSet m_destination;
    private BlockingCollection<QueueEntry> m_queue;

    private readonly IPerformanceCounter m_queueSizePerformanceCounter;
    private readonly IPerformanceCounter m_numberOfElementsSkipedPerSecond;
    private int m_elementToSkip;
    private readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(18355));

    private readonly CancellationTokenSource m_consumerCancellationTokenSource = new();

    /// <summary>
    /// Initializes a new instance of the <see cref="DataSetItemHandler"/> class.
    /// </summary>
    /// <param name="destination">
    /// A parent holding this item.
    /// </param>
    /// <param name="count">
    /// Maximum count of item before they get dropped.
    /// </param>
    public DataSetItemHandler(DataItemSet destination, int count) : this(destination, count, TimeSpan.Zero, false)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataSetItemHandler"/> class.
    /// </summary>
    /// <param name="destination">
    /// A parent holding this item.
    /// </param>
    /// <param name="duration">
    /// Maximum duration of item before they get dropped.
    /// </param>
    public DataSetItemHandler(DataItemSet destination, TimeSpan duration) : this(destination, 100, duration, true)
    {
    }

    private DataSetItemHandler(DataItemSet destination, int count, TimeSpan duration, bool useDuration)
    {
        if (destination == null)
        {
            throw new ArgumentNullException(global::StringTable.Get(16510));
        }

        m_useDuration = useDuration;

        // Clamps the count to the range 1 to ABSOLUTE_MAX_SIZE, so 0 becomes 1 and 500 becomes
        // 100.
        m_count = Math.Max(1, Math.Min(count, ABSOLUTE_MAX_SIZE));
        m_duration = duration;

        m_destination = destination;
        m_queue = new BlockingCollection<QueueEntry>(new ConcurrentQueue<QueueEntry>());

        m_queueSizePerformanceCounter = PerformanceCounters.CounterCreator.CreateCounterInstance(
            global::StringTable.Get(16498),
            PerformanceCounters.CounterInstanceName);

        m_numberOfElementsSkipedPerSecond = PerformanceCounters.CounterCreator.CreateCounterInstance(
            global::StringTable.Get(16473),
            PerformanceCounters.CounterInstanceName);

        // The consumer loop starts here and runs until Dispose cancels the token.
        MonitoredTask.ExecuteTask(Consume, m_consumerCancellationTokenSource.Token, global::StringTable.Get(16433));
    }

    /// <summary>
    /// Enqueues the specified data items.
    /// </summary>
    /// <param name="items">
    /// a list of items
    /// </param>
    public void Enqueue(IEnumerable<ILantariaDataItem> items)
    {
        // The arrival time is taken when the batch is queued, not when it is consumed, so the age
        // check covers the time spent waiting in the queue.
        m_queue.Add(new(LantariaEnvironment.Instance.Now, items));

        this.UpdateQueueSizePerformanceCounter();
    }

    public void Dispose()
    {
        m_consumerCancellationTokenSource.Cancel();
        m_destination = null;

        this.m_queueSizePerformanceCounter?.Dispose();
        this.m_numberOfElementsSkipedPerSecond?.Dispose();
    }

    /// <summary>
    /// Runs on the background task as the only consumer, so m_elementToSkip is read and written by
    /// this thread alone.
    /// </summary>
    private void Consume()
    {
        // m_queue.Dispose is called from within the consumer
        // make sure newly arrived data in Enqueue don't act upon
        // a null queue
        if (m_queue == null)
        {
            return;
        }

        Stopwatch watch = Stopwatch.StartNew();

        try
        {
            foreach (QueueEntry item in m_queue.GetConsumingEnumerable(m_consumerCancellationTokenSource.Token))
            {
                // While a drop is in progress, each entry that was queued when the drop started is
                // discarded without being checked again.
                if (m_elementToSkip > 0)
                {
                    m_elementToSkip--;
                    continue;
                }

                // The count is taken after the current entry has been removed, so it covers only
                // the entries still waiting behind it.
                var skipCount = m_queue.Count;

                // Entries are dropped when the current one is older than m_duration (duration mode
                // only), or when at least m_count entries wait behind it. With m_count 100, a
                // current entry followed by 100 waiting ones sets off a drop.
                if (m_useDuration && LantariaEnvironment.Instance.Now.Subtract(item.ArrivalDateTime) > m_duration || skipCount > m_count - 1)
                {
                    // The current entry and the skipCount entries behind it are all discarded.
                    // Entries that arrive later are kept.
                    m_elementToSkip = skipCount;   
                    this._logger.Warning(global::StringTable.Get(16618), skipCount);
#pragma warning disable CS0612 // Type or member is obsolete
                    m_numberOfElementsSkipedPerSecond.IncrementBy(skipCount);
#pragma warning restore CS0612 // Type or member is obsolete
                    continue;
                } 

                try
                {
                    m_destination.SetRange(item.Items);
                }
                catch (Exception ex)
                {
                    // Exceptions that IsUnwrappable accepts end the consumer loop. All others are
                    // logged so that one failing batch does not stop the consumer.
                    if (ex.IsUnwrappable())
                    {
                        throw;
                    }

                    this._logger.Error(ex, global::StringTable.Get(16595));
                }

                watch.Restart();
            }
        }
        catch (OperationCanceledException)
        {
        }

        // The queue is disposed only after consuming has stopped, so it is never disposed while
        // the consumer is still reading from it.
        m_queue.Dispose();
        m_queue = null;
    }

    private void UpdateQueueSizePerformanceCounter()
    {
        // Reports the total number of items across all queued batches, not the number of batches.
        m_queueSizePerformanceCounter.RawValue =
            m_queue.Sum(i => i.Items.Count());
    }
}
