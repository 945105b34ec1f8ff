/*
 * Reads items on a background task through a caller-supplied read function and a disposable
 * reader, then hands them out in numbered packets through OnDataReceived. Start launches Run; Run
 * calls the read function until it returns false or a cancel is pending. It sends a packet every
 * 1000 items or once more than a second has passed since the last one. It then sends one closing
 * packet flagged Last, Cancel or Error, followed by OnCompleted, OnCanceled or OnException. Cancel
 * and Run share the cancel and notifying flags, and Dispose cancels before releasing the reader.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda
{
    /// <summary>
    /// Represents an asynchronous reader for retrieving items from the HDA.
    /// </summary>
    /// <typeparam name="A">Type of the items to be retrieved. Must be a class type implementing <see cref="ILantariaItem"/>.</typeparam>
    /// <typeparam name="B">Type of the item reader. Must be a class type implementing <see cref="IDisposable"/>.</typeparam>
    internal class HdaItemAsyncReader<A, B> : IDisposable
        where A : class, ILantariaItem
        where B : class, IDisposable
    {
        #region Delegates
        /// <summary>
        /// Returns false when the reader has no more items, which ends the read loop normally.
        /// </summary>
        public delegate Boolean NextReadPerformer(B reader, out A item);
        /// <summary>
        /// Optional; called only after a normal end, and its result travels with the last packet.
        /// </summary>
        public delegate IEnumerable<DecimationInformation> CompleteReadPerformer(B reader);
        #endregion

        #region Fields
        private const Int32 BATCH_SIZE = 1000;
        /// <summary>
        /// Checked only after an item is read, so a reader that stalls without yielding items sends
        /// nothing until its next item arrives.
        /// </summary>
        private readonly TimeSpan m_refreshRate = TimeSpan.FromMilliseconds(1000);

        private readonly NextReadPerformer m_nextReadPerformer;
        private readonly CompleteReadPerformer m_completeRead;
        private B m_reader;
        private Task m_task;
        /// <summary>
        /// Set by Cancel on the caller's thread and read by Run before each item.
        /// </summary>
        private Boolean m_isCancelationPending;
        /// <summary>
        /// True while Run is inside any event invocation; Cancel uses it to avoid waiting on the
        /// task from the task's own thread.
        /// </summary>
        private Boolean m_isNotifying;
        #endregion

        #region Events
        public event EventHandler OnCompleted;
        public event EventHandler OnCanceled;
        public event EventHandler<EventArgs<Exception>> OnException;
        public event EventHandler<HistoricalItemReceivedEventArgs<A>> OnDataReceived;
        #endregion

        #region Properties
        public Guid Id { get; private set; }
        #endregion

        #region CTor
        public HdaItemAsyncReader(Guid id,
                                  NextReadPerformer nextReadPerformer,
                                  CompleteReadPerformer completeRead,
                                  B reader)
        {
            // The Id tags every packet, so handlers can match packets to their request.
            if (id == Guid.Empty)
            {
                throw new System.ArgumentException(Properties.Resources.MandatoryGuidMustNotBeEmpty);
            }

            if (nextReadPerformer == null)
            {
                throw new System.ArgumentNullException(Properties.Resources.NextReadPerformerPropertyName);
            }

            if (reader == null)
            {
                throw new System.ArgumentNullException(Properties.Resources.ReaderPropertyName);
            }

            Id = id;

            m_nextReadPerformer = nextReadPerformer;
            // No null check here; when absent, the last packet carries null decimation
            // information.
            m_completeRead = completeRead;
            m_reader = reader;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Starts the asynchronous read task.
        /// </summary>
        public void Start()
        {
            // A Cancel made before Start sets the flag, and this reset keeps that earlier Cancel
            // from stopping the new run.
            m_isCancelationPending = false;
            // Cancel waits on this task, so it must be stored before any Cancel can run.
            m_task = MonitoredTask.ExecuteTask(Run, "Hda Async Reader");
        }

        /// <summary>
        /// Cancels the asynchronous read task.
        /// </summary>
        public void Cancel()
        {
            // The loop stops at its next check, after the read call in progress returns.
            m_isCancelationPending = true;

            if (m_task != null)
            {
                // Cancel can be called from inside an OnDataReceived, OnCanceled, OnCompleted or
                // OnException handler, which runs on the task itself, and waiting there would
                // deadlock; in that case the wait is skipped.
                if (!m_isNotifying)
                {
                    m_task.Wait();
                }

                // Clearing the task means a second Cancel, such as the one inside Dispose, does
                // not wait again.
                m_task = null;
            }
        }

        /// <summary>
        /// Cancels the asynchronous read task and releases the underlying database reader.
        /// </summary>
        public virtual void Dispose()
        {
            // When the wait happens, the task has finished with the reader before the reader is
            // disposed below.
            Cancel();

            if (m_reader != null)
            {
                m_reader.Dispose();
                m_reader = null;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Contains the logic executed by the asynchronous read task.
        /// </summary>
        private void Run()
        {
            var batchedItems = new List<A>(BATCH_SIZE);
            // Starts at 1, so only the first packet sent gets the FirstPacket flag.
            Int32 packetCounter = 1;

            try
            {
                var stopWatch = new Stopwatch();
                stopWatch.Start();

                A item;

                // The cancel flag is tested before the read, so a pending cancel never takes
                // another item from the reader.
                while (!m_isCancelationPending && m_nextReadPerformer(m_reader, out item))
                {
                    batchedItems.Add(item);

                    // Example: 2500 items read within one second give packets 1 (First, 1000
                    // items) and 2 (Intermediate, 1000), then a closing packet 3 flagged only Last
                    // with 500 items.
                    if (batchedItems.Count >= BATCH_SIZE || stopWatch.Elapsed > m_refreshRate)
                    {
                        var onDataReceived = OnDataReceived;
                        if (onDataReceived != null)
                        {
                            m_isNotifying = true;
                            onDataReceived(this, new HistoricalItemReceivedEventArgs<A>(Id,
                                                                                        batchedItems,
                                                                                        null,
                                                                                        packetCounter == 1 ? DataPacketIdentifier.FirstPacket : DataPacketIdentifier.IntermediatePacket,
                                                                                        packetCounter));
                            m_isNotifying = false;
                        }
                        // The batch is emptied and the counter advances even with no subscriber,
                        // so packet numbers stay consecutive.
                        batchedItems.Clear();
                        packetCounter++;
                        stopWatch.Restart();
                    }
                }

                // The remaining items, possibly none, go out flagged Cancel, and also First if
                // nothing was sent before.
                if (m_isCancelationPending)
                {
                    var onDataReceived = OnDataReceived;
                    if (onDataReceived != null)
                    {
                        m_isNotifying = true;
                        onDataReceived(this, new HistoricalItemReceivedEventArgs<A>(Id,
                                                                                    batchedItems,
                                                                                    null,
                                                                                    (packetCounter == 1 ? DataPacketIdentifier.FirstPacket : DataPacketIdentifier.None) | DataPacketIdentifier.CancelPacket,
                                                                                    packetCounter));
                        m_isNotifying = false;
                    }

                    if (OnCanceled != null)
                    {
                        m_isNotifying = true;
                        OnCanceled(this, EventArgs.Empty);
                        m_isNotifying = false;
                    }
                }
                else
                {
                    // Decimation information is read only after the reader is exhausted, before
                    // the last packet.
                    IEnumerable<DecimationInformation> decimationInformation = null;

                    if (m_completeRead != null)
                    {
                        decimationInformation = m_completeRead(m_reader);
                    }

                    var onDataReceived = OnDataReceived;
                    if (onDataReceived != null)
                    {
                        m_isNotifying = true;
                        // Sent even when the batch is empty; for example, exactly 1000 items give
                        // packet 1 (First, 1000) and packet 2 (Last, 0 items).
                        onDataReceived(this, new HistoricalItemReceivedEventArgs<A>(Id,
                                                                                    batchedItems,
                                                                                    decimationInformation,
                                                                                    (packetCounter == 1 ? DataPacketIdentifier.FirstPacket : DataPacketIdentifier.None) | DataPacketIdentifier.LastPacket,
                                                                                    packetCounter));
                        m_isNotifying = false;
                    }

                    if (OnCompleted != null)
                    {
                        m_isNotifying = true;
                        // The provider's handler removes and disposes this reader from here;
                        // because m_isNotifying is true, Cancel inside Dispose does not wait on
                        // this task.
                        OnCompleted(this, EventArgs.Empty);
                        m_isNotifying = false;
                    }
                }
            }
            catch (Exception exception)
            {
                // Also reached when a handler called inside the try throws; the unsent items go
                // out flagged Error.
                var onDataReceived = OnDataReceived;
                if (onDataReceived != null)
                {
                    m_isNotifying = true;
                    onDataReceived(this, new HistoricalItemReceivedEventArgs<A>(Id,
                                                                                batchedItems,
                                                                                null,
                                                                                (packetCounter == 1 ? DataPacketIdentifier.FirstPacket : DataPacketIdentifier.None) | DataPacketIdentifier.ErrorPacket,
                                                                                packetCounter));
                    m_isNotifying = false;
                }

                if (OnException != null)
                {
                    m_isNotifying = true;
                    // The provider's handler logs the exception and then handles it like
                    // completion, disposing this reader.
                    OnException(this, new EventArgs<Exception>(exception));
                    m_isNotifying = false;
                }
            }
        }
        #endregion
    }
}
