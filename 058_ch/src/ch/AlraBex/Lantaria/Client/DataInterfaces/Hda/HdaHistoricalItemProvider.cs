using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda
{
    /// <summary>
    /// Contains the common implementation of a historical item provider returned by a <see cref="HdaDataInterface"/> instance.
    /// </summary>
    /// <typeparam name="A">Type of the items provided by the current provider.</typeparam>
    internal abstract class HdaHistoricalItemProvider<A, B> : HdaDataInterfaceProvider, IHistoricalItemProvider<A>
        where A : class, ILantariaItem
        where B : class, IDisposable
    {
        /// <summary>
        /// This logger is static and so is shared by every closed generic type of this class.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("HdaHistoricalItemProvider");

        /// <summary>
        /// Active async readers are kept by request id; every access is locked because completion
        /// events arrive on the reader tasks.
        /// </summary>
        private readonly Dictionary<Guid, HdaItemAsyncReader<A, B>> _asyncReaders;

        #region Abstract Methods
        protected abstract Boolean ReadItem(B reader, out A item);
        #endregion

        #region IHistoricalItemProvider Members
        /// <summary>
        /// Occurs when historical items are available.
        /// </summary>
        public event EventHandler<HistoricalItemReceivedEventArgs<A>> HistoricalItemReceived;
        #endregion

        #region CTor
        /// <summary>
        /// Initializes a new instance of the <see cref="HdaHistoricalItemProvider{A, B}"/> class.
        /// </summary>
        /// <param name="hdaDataInterface">
        /// An instance of type <see cref="HdaDataInterface"/> containing the data for
        /// which to provide historical items.
        /// </param>
        protected HdaHistoricalItemProvider(HdaDataInterface hdaDataInterface)
            : base(hdaDataInterface)
        {
            _asyncReaders = new Dictionary<Guid, HdaItemAsyncReader<A, B>>();
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Gets the historical items in the time range using the provided reader.
        /// </summary>
        /// <param name="reader">
        /// An instance of type <see cref="B"/> containing the reader to use for retrieving items from the HDA.
        /// No conversions are applied on the item channel information of the retrieved items.
        /// </param>
        /// <returns>
        /// An array of type <see cref="A"/> containing the retrieved items.
        /// </returns>
        public A[] GetItems(B reader)
        {
            CheckIsConnected();

            var items = new List<A>();

            // The given reader is disposed when this method returns, so callers must not use it
            // afterwards.
            using (var dbReader = reader)
            {
                A item;
                while (ReadItem(reader, out item))
                {
                    items.Add(item);
                }
            }

            return items.ToArray();
        }

        /// <summary>
        /// Retrieves time based data asynchronously using a provided database reader instance.
        /// </summary>
        /// <param name="requestId">
        /// A <see cref="Guid"/> object containing the unique identifier associated
        /// with the async data request.
        /// </param>
        /// <param name="reader">
        /// An instance of type <see cref="B"/> containing the reader to use for retrieving data
        /// from the HDA. No conversions are applied on the item channel information of the retrieved items.
        /// </param>
        public void GetItemsAsync(Guid requestId, B reader)
        {
            var asyncReader = new HdaItemAsyncReader<A, B>(requestId,
                ReadItem,
                GetDecimationInformation,
                reader);

            // A request id that is already in use throws here, before any handler is attached, so
            // the existing request is left untouched.
            lock (_asyncReaders)
            {
                _asyncReaders.Add(requestId, asyncReader);
            }

            // Handlers are attached after the reader is registered so that a completion raised at
            // once can find and remove it.
            asyncReader.OnCompleted += OnAsyncReaderCompleted;
            asyncReader.OnException += OnReaderException;
            asyncReader.OnDataReceived += OnAsyncReaderDataReceived;
            asyncReader.Start();
        }

        /// <summary>
        /// Cancels a previously placed read request.
        /// </summary>
        /// <param name="requestId">A <see cref="Guid"/> object containing the unique identifier associated with the target read request.</param>
        public void CancelRequest(Guid requestId)
        {
            HdaItemAsyncReader<A, B> asyncReader;

            // The reader is removed under the lock, while disposal, which waits for the task,
            // happens outside it. This prevents a deadlock with OnAsyncReaderCompleted, which
            // takes the same lock on the reader thread.
            lock (_asyncReaders)
            {
                if (_asyncReaders.TryGetValue(requestId, out asyncReader))
                {
                    _asyncReaders.Remove(requestId);
                }
            }

            // An unknown or already completed id is ignored.
            if (asyncReader != null)
            {
                DisposeAsyncReader(asyncReader, true);
            }
        }
        #endregion

        #region Public Overrides
        /// <summary>
        /// Ensures that all registered asynchronous readers are stopped and releases all resources.
        /// </summary>
        public override void Dispose()
        {
            CancelAllPendingAsyncReaders();
            base.Dispose();
        }
        #endregion

        #region Protected Overrides
        /// <summary>
        /// Ensures that all registered asynchronous readers are stopped.
        /// </summary>
        protected override void OnDataInterfaceConnectionLost(IDataInterface sender, System.EventArgs args)
        {
            // Readers are stopped before listeners hear of the loss, so no packets arrive after
            // the ConnectionLost event.
            CancelAllPendingAsyncReaders();
            base.OnDataInterfaceConnectionLost(sender, args);
        }

        #endregion

        #region Virtual methods
        /// <summary>
        /// Gets the decimation information for a reader. Default implementation returns null.
        /// </summary>
        /// <param name="reader">
        /// An instance of type <see cref="B"/> containing the reader to use
        /// for getting the decimation information.
        /// </param>
        /// <returns>
        /// An instance of type <see cref="IEnumerable&lt;DecimationInformation&gt;"/> containing the decimation information.
        /// </returns>
        protected virtual IEnumerable<DecimationInformation> GetDecimationInformation(B reader)
        {
            return null;
        }

        /// <summary>
        /// Handles a reader exception event.
        /// </summary>
        /// <param name="sender">An object containing the sender of the event.</param>
        /// <param name="args">An <see cref="System.EventArgs"/> containing the event data.</param>
        protected virtual void OnReaderException(Object sender, EventArgs<Exception> args)
        {
            _logger.Error(args.Data);
            // An exception is handled like completion, so the failed reader is removed and
            // disposed; the Error packet has already been sent.
            OnAsyncReaderCompleted(sender, args);
        }
        #endregion

        #region Private Methods
        private void OnAsyncReaderDataReceived(Object sender, HistoricalItemReceivedEventArgs<A> historicalItemReceivedEventArgs)
        {
            var historicalItemReceivedHandler = HistoricalItemReceived;

            if (historicalItemReceivedHandler != null)
            {
                historicalItemReceivedHandler(this, historicalItemReceivedEventArgs);
            }
        }

        /// <summary>
        /// Cancels any pending async readers and releases all resources associated with.
        /// </summary>
        private void CancelAllPendingAsyncReaders()
        {
            Guid[] asyncReaderIds;

            lock (_asyncReaders)
            {
                // The ids are copied so that CancelRequest can take the lock and change the
                // dictionary during the loop.
                asyncReaderIds = _asyncReaders.Keys.ToArray();
            }

            foreach (var asyncReaderId in asyncReaderIds)
            {
                CancelRequest(asyncReaderId);
            }
        }

        private void DisposeAsyncReader(HdaItemAsyncReader<A, B> asyncReader, Boolean cancel = false)
        {
            // The completed handler is detached before Cancel so that a cancel racing with
            // completion does not remove the reader twice.
            asyncReader.OnCompleted -= OnAsyncReaderCompleted;

            if (cancel)
            {
                asyncReader.Cancel();
            }

            asyncReader.OnException -= OnReaderException;
            asyncReader.OnDataReceived -= OnAsyncReaderDataReceived;
            asyncReader.Dispose();
        }

        private void OnAsyncReaderCompleted(Object sender, System.EventArgs args)
        {
            HdaItemAsyncReader<A, B> asyncReader;

            lock (_asyncReaders)
            {
                // The sender is always an HdaItemAsyncReader with this type's arguments, because
                // only such readers are subscribed to this handler.
                if (_asyncReaders.TryGetValue(((HdaItemAsyncReader<A, B>) sender).Id, out asyncReader))
                {
                    _asyncReaders.Remove(asyncReader.Id);
                }
            }

            if (asyncReader != null)
            {
                DisposeAsyncReader(asyncReader);
            }
        }
        #endregion
    }
}
