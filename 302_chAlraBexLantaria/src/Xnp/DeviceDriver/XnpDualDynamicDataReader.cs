/*
 * Combines pairs of source channels, one X and one Y, read through a buffered source reader, into
 * dual-channel data items that a subclass builds in CreateDataItem. The subclass fills the shared
 * dictionaries: controllers with their channel pairs, the entity behind each channel, the
 * timestamps received per channel and the last timestamp per dual entity. GetDataAvailability asks
 * the source which timestamps each channel has and keeps, per dual entity, the timestamps that
 * both of its channels share. GetData takes one X and one Y availability, reuses or fetches each
 * channel's data, and matches items by timestamp. GetUsedDataAccordingToItsAvailability instead
 * walks the used entities from their last timestamp onward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    /// <summary>
    /// TDe is the dual entity exposing X and Y source entities, TDi the combined item produced,
    /// TSDe the per-channel source entity and TSDi the item type the source reader returns.
    /// </summary>
    public abstract class XnpDualDynamicDataReader<TDe, TDi, TSDe, TSDi> : XnpDataReader
        where TDe : class, IDualChannelDataEntity
        where TDi : class, ILantariaDataItem
        where TSDe : class, IDataEntity
        where TSDi : class, ILantariaDataItem
    {
        /// <summary>
        /// Data provider data entity controllers
        /// </summary>
        protected List<Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>> DataProviderDataEntityControllers { get; } = new List<Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>>();

        /// <summary>
        /// The source data reader
        /// </summary>
        private readonly IXnpBufferedDataReader<TSDi> _dataReader;

        /// <summary>
        /// The Logger
        /// </summary>
        private readonly static Logger _logger = LoggerProvider.GetLogger(nameof(XnpDualDynamicDataReader<TDe, TDi, TSDe, TSDi>));

        /// <summary>
        /// The data read by channel
        /// </summary>
        private readonly Dictionary<byte, IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>>> _dataGotByChannel = new Dictionary<byte, IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>>>();

        /// <summary>
        /// The entities by channel
        /// </summary>
        protected Dictionary<byte, TSDe> EntitiesByChannel { get; } = new Dictionary<byte, TSDe>();

        /// <summary>
        /// The received timestamps
        /// </summary>
        protected Dictionary<byte, IEnumerable<XnpDateTime>> ReceivedTimestampsByChannel { get; } = new Dictionary<byte, IEnumerable<XnpDateTime>>();

        /// <summary>
        /// Last read timestamp of each dynamic entity
        /// </summary>
        protected Dictionary<TDe, XnpDateTime> LastTimestampByEntity { get; } = new Dictionary<TDe, XnpDateTime>();

        /// <summary>
        /// Initializes a new instance of the <see cref="XnpDualDynamicDataReader{TDe, TDi, TSDe, TSDi}"/> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="dataReader">The data reader.</param>
        /// <param name="dataRate">The data rate.</param>
        protected XnpDualDynamicDataReader(IDevice device, IXnpBufferedDataReader<TSDi> dataReader, TimeSpan dataRate)
            : base(device, dataRate)
        {
            // Every source read in this class, for availability, full data and incremental items,
            // goes through this reader.
            _dataReader = dataReader;
        }

        /// <summary>
        /// Gets the available entity controllers.
        /// </summary>
        public override IEnumerable<IDataEntityController> AvailableEntityControllers => DataProviderDataEntityControllers.Select(kvp => kvp.Item1);

        /// <summary>
        /// Gets all the channels needed to read according to the device configuration.
        /// </summary>
        /// <returns></returns>
        /// <param name="allData">If set to <c>true</c>, read all data.</param>
        public override IEnumerable<byte> GetChannelsAccordingToConfiguration(bool allData)
        {
            // Returns every channel that has an entity, whether or not its controller is used.
            if (allData)
            {
                return EntitiesByChannel.Keys;
            }

            // Each used controller contributes both channels of its pair, so a channel shared by
            // two pairs appears twice before Distinct; for example, used pairs (1,2) and (2,3)
            // give 1,2,2,3 and then 1,2,3.
            var channelsNeeded = new List<byte>();
            foreach (var dataProviderDataEntityController in DataProviderDataEntityControllers.Where(e => e.Item1.IsUsed).Select(e => e.Item2))
            {
                channelsNeeded.Add(dataProviderDataEntityController.Item1);
                channelsNeeded.Add(dataProviderDataEntityController.Item2);
            }

            return channelsNeeded.Distinct();
        }

        /// <summary>
        /// Gets the data availability.
        /// </summary>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        /// <param name="channels">The channels.</param>
        /// <returns></returns>
        public override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(XnpDateTime from, XnpDateTime to, IEnumerable<byte> channels)
        {
            var dataAvailabilityWithEntities = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();

            // An empty channel set returns an empty list without calling the source reader.
            if (channels.Any())
            {
                var entities = new List<TSDe>();
                foreach (var channel in channels)
                {
                    // The Dictionary indexer throws KeyNotFoundException for a requested channel
                    // that has no entity in EntitiesByChannel.
                    entities.Add(EntitiesByChannel[channel]);
                }

                var xYdataEntitiesToConsider = new List<TDe>();
                // Keeps only dual entities whose X and Y source entities both belong to the
                // requested channels, so a pair with one channel missing yields no availability.
                foreach (var entity in DataProviderDataEntityControllers.Select(e => e.Item1.Entity).OfType<TDe>())
                {
                    if (entities.Contains(entity.XDataEntity) && entities.Contains(entity.YDataEntity))
                    {
                        xYdataEntitiesToConsider.Add(entity);
                    }
                }

                // The source reports availability per channel; each result is mapped back to its
                // source entity so that dual entities can look up their X and Y timestamps.
                var dataAvailabilityWithEntities2 = _dataReader.GetDataAvailability(from, to, channels);
                var dataAvailabilityWithEntitiesDictionary = new Dictionary<IDataEntity, IEnumerable<XnpDateTime>>();
                foreach (var availabilityWithEntities in dataAvailabilityWithEntities2)
                {
                    // Each source result must name exactly one entity, otherwise the whole call
                    // fails; Dictionary.Add also throws ArgumentException if two results carry the
                    // same channel.
                    if (availabilityWithEntities.Item2.Count() == 1)
                    {
                        dataAvailabilityWithEntitiesDictionary.Add(EntitiesByChannel[availabilityWithEntities.Item1.ChannelId], availabilityWithEntities.Item1.Timestamps);
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }

                var commonTimestamp = new List<XnpDateTime>();
                foreach (var entity in xYdataEntitiesToConsider)
                {
                    if (dataAvailabilityWithEntitiesDictionary.ContainsKey(entity.XDataEntity) && dataAvailabilityWithEntitiesDictionary.ContainsKey(entity.YDataEntity))
                    {
                        commonTimestamp.Clear();
                        // Intersection in X order: X timestamps {t1,t2,t3} and Y timestamps
                        // {t2,t3,t4} give t2,t3, because only these exist on both channels.
                        foreach (var timestamp in dataAvailabilityWithEntitiesDictionary[entity.XDataEntity])
                        {
                            if (dataAvailabilityWithEntitiesDictionary[entity.YDataEntity].Contains(timestamp))
                            {
                                commonTimestamp.Add(timestamp);
                            }
                        }

                        if (commonTimestamp.Any())
                        {
                            // An entity is reported only when at least one common timestamp
                            // exists, and each result lists that single entity.
                            dataAvailabilityWithEntities.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(new DataAvailability(commonTimestamp, 0), new List<IDataEntity> { entity }));
                        }
                    }
                }
            }

            return dataAvailabilityWithEntities;
        }

        /// <summary>
        /// Gets the data availability in according to configuration.
        /// </summary>
        /// <param name="allData">If set to <c>true</c> [all data].</param>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        /// <returns></returns>
        public override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToConfiguration(bool allData, XnpDateTime from, XnpDateTime to)
        {
            // Builds the same channel set as GetChannelsAccordingToConfiguration and passes it to
            // GetDataAvailability, so the result covers only pairs whose two channels are both in
            // that set.
            if (allData)
            {
                return GetDataAvailability(from, to, EntitiesByChannel.Keys.Distinct());
            }

            var channelsNeeded = new List<byte>();
            foreach (var dataProviderDataEntityController in DataProviderDataEntityControllers.Where(e => e.Item1.IsUsed).Select(e => e.Item2))
            {
                channelsNeeded.Add(dataProviderDataEntityController.Item1);
                channelsNeeded.Add(dataProviderDataEntityController.Item2);
            }

            return GetDataAvailability(from, to, channelsNeeded.Distinct());
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="allData">If set to <c>true</c> [all data].</param>
        /// <param name="deviceToServerConversionOffset">The device to server conversion offset. So that received data can be updated based on server time zone settings</param>
        /// <param name="dataAvailability">The data availability.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentException">dataAvailability</exception>
        public override IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> GetData(bool allData, TimeSpan deviceToServerConversionOffset, params DataAvailability[] dataAvailability)
        {
            // The first element is taken as the X channel and the second as the Y channel; any
            // other count is rejected.
            if (dataAvailability.Length != 2)
            {
                throw new ArgumentException(@"It must contain 2 elements.", nameof(dataAvailability));
            }
            IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> dataGot1 = null;
            // Duplicate timestamps are removed so that the count comparisons below measure
            // distinct timestamps.
            var xDataAvailability = new DataAvailability(dataAvailability[0].Timestamps.Distinct(), dataAvailability[0].ChannelId);
            var yDataAvailability = new DataAvailability(dataAvailability[1].Timestamps.Distinct(), dataAvailability[1].ChannelId);
            // Every X timestamp must also be in Y, while Y may hold extra ones: X {a,b} with Y
            // {a,b,c} passes, but X {a,d} gives an intersection of 1 against 2 and throws.
            if (xDataAvailability.Timestamps.Intersect(yDataAvailability.Timestamps).Count() != xDataAvailability.Timestamps.Count())
            {
                throw new ArgumentException(@"They must contains the same timestamps.", nameof(dataAvailability));
            }

            // Buffer X data
            if (ReceivedTimestampsByChannel[xDataAvailability.ChannelId].Intersect(xDataAvailability.Timestamps).Count() == xDataAvailability.Timestamps.Count())
            {
                // Cache hit: all requested X timestamps were received earlier for this channel, so
                // the stored sequence is reused, and it may hold more timestamps than requested.
                // The indexer above needs an entry for the channel, which the subclass must
                // create.
                dataGot1 = _dataGotByChannel[xDataAvailability.ChannelId];
            }
            else
            {
                try
                {
                    // On a miss the whole availability is fetched, and both the received
                    // timestamps and the data for the channel are replaced by this result.
                    dataGot1 = _dataReader.GetData(true, deviceToServerConversionOffset, xDataAvailability);
                    ReceivedTimestampsByChannel[xDataAvailability.ChannelId] = dataGot1.Select(e => e.Item1);
                    _dataGotByChannel[xDataAvailability.ChannelId] = dataGot1;
                }
                catch (Exception ex)
                {
                    // After a failure dataGot1 stays null, so this call returns no items and the
                    // cache for the channel is left as it was.
                    _logger.Error(ex, "{0} couldn't read data from data provider. Maybe the X data doesn't exist!", Device.Name);
                }
            }

            var dataGot = new List<Tuple<XnpDateTime, ILantariaDataItem>>();
            IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> dataGot2 = null;

            // Buffer Y data
            if (ReceivedTimestampsByChannel[yDataAvailability.ChannelId].Intersect(yDataAvailability.Timestamps).Count() == yDataAvailability.Timestamps.Count())
            {
                // Same cache test as for X, applied to the Y channel.
                dataGot2 = _dataGotByChannel[yDataAvailability.ChannelId];
            }
            else
            {
                try
                {
                    dataGot2 = _dataReader.GetData(true, deviceToServerConversionOffset, yDataAvailability);
                    // The Y cache is updated only when the reader returned a sequence; a null
                    // result leaves the earlier cached data in place.
                    if (dataGot2 != null)
                    {
                        ReceivedTimestampsByChannel[yDataAvailability.ChannelId] = dataGot2.Select(e => e.Item1);
                        _dataGotByChannel[yDataAvailability.ChannelId] = dataGot2;
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "{0} couldn't read data from data provider. Maybe the Y data doesn't exist!", Device.Name);
                }
            }

            // Both channels must have produced data, otherwise the result is empty.
            if (dataGot1 != null && dataGot2 != null)
            {
                IEnumerable<TDe> dataEntities;
                if (allData)
                {
                    // With allData every dual entity bound to exactly this X/Y entity pair is
                    // produced; otherwise only those whose controller is used.
                    dataEntities = DataProviderDataEntityControllers.Select(e => e.Item1.Entity).OfType<TDe>().Where(e => e.XDataEntity == EntitiesByChannel[xDataAvailability.ChannelId]).Where(e => e.YDataEntity == EntitiesByChannel[yDataAvailability.ChannelId]);
                }
                else
                {
                    dataEntities = DataProviderDataEntityControllers.Where(e => e.Item1.IsUsed).Select(e => e.Item1.Entity).OfType<TDe>().Where(e => e.XDataEntity == EntitiesByChannel[xDataAvailability.ChannelId]).Where(e => e.YDataEntity == EntitiesByChannel[yDataAvailability.ChannelId]);
                }

                // Each X item is paired with the first Y item that has the same timestamp, and X
                // items without a Y partner are dropped. The search scans the Y data once per X
                // item.
                foreach (var xDataItemPair in dataGot1)
                {
                    var yDataItemPair = dataGot2.FirstOrDefault(e => e.Item1 == xDataItemPair.Item1);
                    if (yDataItemPair != null)
                    {
                        foreach (var dataEntity in dataEntities)
                        {
                            try
                            {
                                // One combined item is produced per matching entity and timestamp.
                                // It is keyed by the X timestamp and built with the X item's own
                                // TimeStamp.
                                dataGot.Add(new Tuple<XnpDateTime, ILantariaDataItem>(xDataItemPair.Item1, CreateDataItem(dataEntity, xDataItemPair.Item2, yDataItemPair.Item2, xDataItemPair.Item2.TimeStamp)));
                            }
                            catch (ArgumentException ex)
                            {
                                // An ArgumentException from CreateDataItem is treated as a format
                                // combination that cannot be built; it is logged as a warning and
                                // the loop moves on.
                                _logger.Warning(ex, "{0}: because of the new XYDataformat,"
                                                + " when X data item data-format is SpectrumData, or Y data item data-format is SpectrumData,"
                                                + " there is no way to combine [{1}: {2}-{3}]!",
                                    Device.Name, dataEntity.Name, dataEntity.XDataEntity.Name, dataEntity.YDataEntity.Name
                                );
                            }
                            catch (Exception ex)
                            {
                                // Any other failure is logged and only this entity is skipped for
                                // this timestamp; the other entities and timestamps are still
                                // processed.
                                _logger.Error(ex, "{0} failed on creating data item {1}! The X or Y data might be missing for the timestamp {2}!",
                                    Device.Name, dataEntity.Name, dataEntity.XDataEntity.Name, dataEntity.YDataEntity.Name
                                );
                            }
                        }
                    }
                }
            }

            // Holds the combined items in X order, and is empty on any failure above.
            return dataGot;
        }

        /// <summary>
        /// Creates the data item.
        /// </summary>
        /// <param name="dataEntity">The data entity.</param>
        /// <param name="xDataItem">The x data item.</param>
        /// <param name="yDataItem">The y data item.</param>
        /// <param name="timestamp">The timestamp.</param>
        /// <returns></returns>
        protected abstract TDi CreateDataItem(TDe dataEntity, ILantariaDataItem xDataItem, ILantariaDataItem yDataItem, DateTime timestamp);

        /// <summary>
        /// Gets the used data according to its availability.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<ILantariaDataItem> GetUsedDataAccordingToItsAvailability()
        {
            // Incremental read: for each used dual entity, fetches X items starting from the
            // entity's recorded last timestamp and pairs each one with the Y item at the same
            // timestamp.
            var result = new List<TDi>();
            foreach (var dataProviderDataEntityController in DataProviderDataEntityControllers.Where(e => e.Item1.IsUsed).Select(e => e.Item1))
            {
                // The cast throws InvalidCastException if a used controller's entity is not a TDe.
                var dataEntity = (TDe)dataProviderDataEntityController.Entity;
                // The LastTimestampByEntity indexer throws KeyNotFoundException unless the
                // subclass has added an entry for every used entity.
                foreach (var dataItemAndTimestamp in _dataReader.GetDataItems(dataEntity.XDataEntity.Identifier, LastTimestampByEntity[dataEntity]))
                {
                    // An X item with no Y item at the same timestamp is skipped and does not
                    // advance the entity's last timestamp.
                    if (_dataReader.TryGetDataItem(dataEntity.YDataEntity.Identifier, dataItemAndTimestamp.Item1, out var yDataItemPair))
                    {
                        try
                        {
                            result.Add(CreateDataItem(dataEntity, dataItemAndTimestamp.Item2, yDataItemPair.Item2, dataItemAndTimestamp.Item2.TimeStamp));
                            _logger.Trace("==> [{0}]{1}.{2}/{3} = {4}", Device.Name, dataEntity.Name, dataEntity.XDataEntity.Name, dataEntity.YDataEntity.Name, dataItemAndTimestamp.Item2.TimeStamp);
                            // The last timestamp moves forward only after a successful creation; a
                            // failed conversion leaves it unchanged.
                            LastTimestampByEntity[dataEntity] = dataItemAndTimestamp.Item1;
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex, "Can't convert {0}.{1}/{2} on {3}", Device.Name, dataEntity.Name, dataEntity.XDataEntity.Name, dataEntity.YDataEntity.Name);
                        }
                    }
                }
            }

            // The result holds combined items for all used entities, grouped by entity in
            // controller order.
            return result;
        }
    }
}
