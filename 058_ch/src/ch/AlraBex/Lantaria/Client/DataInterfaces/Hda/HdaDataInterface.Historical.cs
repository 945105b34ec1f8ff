/*
 * Serves historical data items from an Hda data repository to callers that ask for availability,
 * ranges, counts and readers. The constructor and connection handlers keep _dataAccess pointing at
 * the repository's data access while connected and null after the connection is lost, so each
 * query checks the connection before using it. Readers come in two forms. GetData hands a reader
 * to the base class for asynchronous delivery. OpenReader stores a reader under a new Guid that
 * TryReadData reads batches from and that CloseItemReader or Dispose releases. An IOException
 * reported by a reader is turned into a lost-connection notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataInterfaces.HistoricalData;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hda;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda
{
    internal sealed class HdaDataInterfaceHistoricalDataProvider : HdaHistoricalItemProvider<ILantariaDataItem, IHdaDataReader>, IHistoricalDataProvider
    {
        /// <summary>
        /// Readers opened by OpenReader, keyed by the Guid returned to the caller; every access
        /// locks on this dictionary so adds, lookups and removals happen one at a time.
        /// </summary>
        private readonly Dictionary<Guid, ILantariaDataReader> _dataReaders = new();

        /// <summary>
        /// Set by the recovery handler and cleared by the loss handler; public members touch it
        /// only after a connection check.
        /// </summary>
        private IHdaDataAccess _dataAccess;

        public bool SupportDataAvailabilityRequests => true;

        public bool SupportReaderRequests => true;

        public HdaDataInterfaceHistoricalDataProvider(HdaDataInterface hdaDataInterface) : base(hdaDataInterface)
        {
            // Runs the recovery handler directly when the interface is already connected, so
            // _dataAccess is set before the first query rather than at the next reconnection.
            if (hdaDataInterface.IsConnected)
            {
                OnDataInterfaceConnectionRecovered(hdaDataInterface, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Checks the connection first, like the count and read methods.
        /// </summary>
        public IEnumerable<DataAvailabilityInfo> GetDataAvailability(DataFilter dataFilter)
        {
            CheckIsConnected();

            return _dataAccess.GetDataAvailability(dataFilter);
        }

        /// <summary>
        /// A disconnected file has no range: it returns false, so callers can sort it last.
        /// </summary>
        public bool TryGetDataRange(out TimeRange dataRange)
        {
            if (!IsConnected)
            {
                dataRange = null;
                return false;
            }

            return _dataAccess.TryGetDataRange(out dataRange);
        }

        public long GetDataCount(DataFilter dataFilter)
        {
            CheckIsConnected();

            // Calls through the IDataAccess interface to reach its two-argument GetDataCount,
            // passing the flag as false, as GetData and OpenReader do for GetReader.
            return ((IDataAccess)_dataAccess).GetDataCount(dataFilter, false);
        }

        public void GetData(Guid requestId, DataFilter dataFilter)
        {
            CheckIsConnected();

            // The base class takes over this reader and pulls items from it through the ReadItem
            // override below.
            GetItemsAsync(requestId, (IHdaDataReader)_dataAccess.GetReader(dataFilter, false));
        }

        public ILantariaDataReader GetDataReader(DataFilter filter, bool headerOnly)
        {
            CheckIsConnected();

            // Unlike OpenReader, this reader gets a clone of the filter and is not stored in
            // _dataReaders, so this provider's Dispose never releases it.
            return _dataAccess.GetReader(filter.Clone(), headerOnly);
        }

        public Guid OpenReader(DataFilter filter)
        {
            CheckIsConnected();

            lock (_dataReaders)
            {
                // The Guid is the caller's only handle; TryReadData and CloseItemReader find the
                // reader by it.
                var readerId = Guid.NewGuid();
                var reader = (IHdaDataReader)_dataAccess.GetReader(filter, false);
                _dataReaders.Add(readerId, reader);
                return readerId;
            }
        }

        public bool TryReadData(Guid readerId, int numberOfItemsToRead, out IEnumerable<ILantariaDataItem> dataItems)
        {
            CheckIsConnected();

            ILantariaDataReader reader;
            lock (_dataReaders)
            {
                // An unknown or already closed id gives false with null items instead of throwing.
                if (!_dataReaders.TryGetValue(readerId, out reader))
                {
                    dataItems = null;
                    return false;
                }
            }

            // Reading runs outside the lock and calls TryRead exactly numberOfItemsToRead times,
            // keeping only successful reads. Example: asking for 100 with 30 left returns those 30
            // and true; once the reader is exhausted, or when 0 is asked for, the list is empty
            // and the result is false.
            var items = new List<ILantariaDataItem>(numberOfItemsToRead);
            for (var i = 0; i < numberOfItemsToRead; i++)
            {
                if (reader.TryRead(out var item))
                {
                    items.Add(item);
                }
            }

            dataItems = items;
            return dataItems.Any();
        }

        public void CloseItemReader(Guid readerId)
        {
            ILantariaDataReader reader;
            lock (_dataReaders)
            {
                // Closing an unknown id does nothing, so a second close of the same id has no
                // effect.
                if (!_dataReaders.TryGetValue(readerId, out reader))
                {
                    return;
                }
                _dataReaders.Remove(readerId);
            }
            // Disposed after leaving the lock, once the entry is removed and no other call can
            // look it up.
            reader.Dispose();
        }

        public override void Dispose()
        {
            // Base disposal runs first, then every reader still open through OpenReader is
            // disposed and the table emptied.
            base.Dispose();
            lock (_dataReaders)
            {
                _dataReaders.Values.ForEach(r => r.Dispose());
                _dataReaders.Clear();
            }
        }

        protected override void OnDataInterfaceConnectionRecovered(IDataInterface sender, EventArgs args)
        {
            // The field is assigned before the base handler runs, so it is already in place while
            // that handler executes.
            _dataAccess = HdaDataInterface.DataRepository.DataAccess;
            base.OnDataInterfaceConnectionRecovered(sender, args);
        }

        protected override void OnDataInterfaceConnectionLost(IDataInterface sender, EventArgs args)
        {
            // Cleared before the base handler runs, the reverse of the states provider's order.
            _dataAccess = null;
            base.OnDataInterfaceConnectionLost(sender, args);
        }

        protected override bool ReadItem(IHdaDataReader reader, out ILantariaDataItem item)
        {
            return reader.TryRead(out item);
        }

        protected override void OnReaderException(object sender, EventArgs<Exception> args)
        {
            base.OnReaderException(sender, args);
            // Only an IOException while still connected is treated as losing the file; any other
            // reader exception gets only the base handling.
            if (IsConnected && args.Data is System.IO.IOException)
            {
                NotifyProviderConnectionLost();
            }
        }

        protected override IEnumerable<DecimationInformation> GetDecimationInformation(IHdaDataReader reader)
        {
            return reader.DecimationInformation;
        }
    }
}
