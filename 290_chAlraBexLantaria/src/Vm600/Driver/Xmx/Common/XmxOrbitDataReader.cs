/*
 * Builds orbit data items by pairing X and Y waveform readings that share a timestamp, with the
 * waveform data coming from a WaveformDataReader. The constructor registers each active
 * principal-mode orbit entity that has a data-provider controller, along with the device channel
 * of each of its two waveforms. Availability queries turn channels into waveform entities, ask the
 * waveform reader for per-channel timestamps, and report for each orbit the timestamps both of its
 * channels have. GetUsedData reads the X and Y channels, reusing per-channel cached reads, and
 * combines equal timestamps. GetUsedDataAccordingToItsAvailability instead pairs entries from the
 * waveform reader's buffers that are newer than a per-orbit mark kept across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using XmcDataClassId = ch.AlraBex.Lantaria.Xmc.Xnp.V2.Xmc16DataClassId;

using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.CommunicationLayer.DataConversion;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common
{
    /// <summary>
    /// Derives orbit data from waveform data instead of reading an orbit data class of its own, so
    /// every read here goes through the supplied WaveformDataReader.
    /// </summary>
    internal class XmxOrbitDataReader : DataReader
    {
        private readonly IDevice _device;
        /// <summary>
        /// Source of all waveform availability, waveform reads and waveform buffers that the orbit
        /// results are built from.
        /// </summary>
        private readonly WaveformDataReader _waveformDataReader;

        public override string Name
        {
            get
            {
                return "Orbit Data Reader";
            }
        }

        /// <summary>
        /// Yields the controllers registered by the constructor, in registration order; orbits
        /// without a controller never appear here.
        /// </summary>
        public override IEnumerable<IDataEntityController> AvailableEntityControllers
        {
            get
            {
                return _orbitsDataControllers.Select(e => e.Item1);
            }
        }

        public override XmcDataClassId DataClassId
        {
            get
            {
                return XmcDataClassId.OrbitWaveform;
            }
        }

        /// <summary>
        /// One entry per registered orbit: its data-provider controller and the (X channel, Y
        /// channel) pair taken from the waveform references on the device.
        /// </summary>
        private readonly List<Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>>
            _orbitsDataControllers = new List<Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>>();

        /// <summary>
        /// Maps a channel to the first waveform entity registered on it; a later orbit whose
        /// waveform resolves to the same channel does not replace it.
        /// </summary>
        private readonly Dictionary<byte, XmxWaveformDataEntity> _channelsEntities = new Dictionary<byte, XmxWaveformDataEntity>();
        /// <summary>
        /// Timestamps of the last waveform read per channel, compared against a new request to
        /// decide whether the cached data covers it.
        /// </summary>
        private readonly Dictionary<byte, IEnumerable<DateTime>> _timestampsGotByChannel = new Dictionary<byte, IEnumerable<DateTime>>();
        /// <summary>
        /// Per-orbit high-water mark for buffer-based reads; each starts at DateTime.MinValue, so
        /// the first pass takes every buffered entry.
        /// </summary>
        private readonly Dictionary<XmxOrbitDataEntity, DateTime> _lastTimestampsGotByEntity = new Dictionary<XmxOrbitDataEntity, DateTime>();
        /// <summary>
        /// Last waveform data read per channel; a channel has a key here only after a read has
        /// stored data for it.
        /// </summary>
        private readonly Dictionary<byte, IEnumerable<Tuple<DateTime, XmxDataItem>>> _dataGotByChannel = new Dictionary<byte, IEnumerable<Tuple<DateTime, XmxDataItem>>>();

        private static readonly Logger _logger = LoggerProvider.GetLogger("ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.OrbitDataReader");

        /// <summary>
        /// Filters and registers orbit entities, and fills the channel maps used by every later
        /// query, before the base wiring in InitializeEntityControllerEvents runs on the completed
        /// list.
        /// </summary>
        public XmxOrbitDataReader(WaveformDataReader waveformDataReader, IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, dataRate)
        {
            _waveformDataReader = waveformDataReader;
            _device = device;

            // initilization of _timestampsGotByChannel dictionary
            for (byte anInd = 0; anInd < 16; anInd++)
            {
                // Channels 0–15 start with an empty timestamp list; any other channel id gets an
                // entry only when data is first read for it.
                _timestampsGotByChannel.Add(anInd, new List<DateTime>());
            }

            // initialization of _orbitsDataControllers list
            var xmxOrbitDataEntities = device
                .GetEntities<XmxOrbitDataEntity>()
                .Where(p => p.Value.IsActive && p.Value.MeasurementMode == XmxMeasurementMode.Principal)
                .Select(p => p.Value);
            // Only entities that are active and in principal measurement mode are taken; the rest
            // are ignored without logging.
            foreach (XmxOrbitDataEntity orbitEntity in xmxOrbitDataEntities)
            {
                IDataProviderDataEntityController dpEntityController;
                // An orbit without a matching data-provider controller is logged and left out of
                // every map, so none of its data is produced.
                if (dataProviderEntityControllersProvider.TryGetEntityController(orbitEntity.Identifier, out dpEntityController))
                {
                    uint referenceX =
                        orbitEntity.XWaveform.GetReferenceOnDevice();
                    uint referenceY =
                        orbitEntity.YWaveform.GetReferenceOnDevice();

                    // The channel id is extracted from the device reference of each waveform; X
                    // and Y are handled the same way, with the first registration winning.
                    byte channelIdX = referenceX.ExtractChannelId();
                    if (!_channelsEntities.ContainsKey(channelIdX))
                    {
                        _channelsEntities.Add(channelIdX,
                                              orbitEntity.XWaveform);
                    }

                    byte channelIdY = referenceY.ExtractChannelId();
                    if (!_channelsEntities.ContainsKey(channelIdY))
                    {
                        _channelsEntities.Add(channelIdY,
                                              orbitEntity.YWaveform);
                    }

                    // The channel pair is kept alongside the controller so that used-only queries
                    // can pick channels without resolving the waveform references again.
                    _orbitsDataControllers.Add(
                        new Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>(dpEntityController,
                                                                                        new Tuple<byte, byte>(channelIdX, channelIdY)));

                    // Add throws if the same orbit entity appears twice in the device's entity
                    // list.
                    _lastTimestampsGotByEntity.Add(orbitEntity, DateTime.MinValue);
                }
                else
                {
                    _logger.Error("DataProvider entity for the following orbit entity was not found: " + orbitEntity.Name);
                }
            }

            InitializeEntityControllerEvents();
        }

        /// <summary>
        /// With allData, every registered channel is returned; otherwise only the channels of
        /// orbits whose controller is in use. Example: used orbits on (2,3) and (3,4) give 2,3,3,4,
        /// and Distinct reduces this to 2,3,4.
        /// </summary>
        protected override IEnumerable<byte> GetUsedChannels(bool allData)
        {
            if (allData)
            {
                return _channelsEntities.Keys;
            }

            List<byte> result = new List<byte>();
            foreach (Tuple<byte, byte> tuple in
                _orbitsDataControllers.Where(e => e.Item1.IsUsed)
                                      .Select(e => e.Item2))
            {
                result.Add(tuple.Item1);
                result.Add(tuple.Item2);
            }

            return result.Distinct();
        }

        /// <summary>
        /// Reports, for each orbit whose X and Y channels are both among the given channels, the
        /// timestamps at which both waveforms have data; an empty channel list gives an empty
        /// result.
        /// </summary>
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>>
            GetDataAvailabilityOnGivenChannels(DateTime @from, DateTime to, IEnumerable<byte> channels)
        {
            List<Tuple<DataAvailability, IEnumerable<IDataEntity>>> result =
                new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();

            if (channels.Any())
            {
                List<XmxWaveformDataEntity> waveformDataEntities = new List<XmxWaveformDataEntity>();
                foreach (byte aChannel in channels)
                {
                    // Each channel must be registered in _channelsEntities, or the indexer throws
                    // KeyNotFoundException.
                    waveformDataEntities.Add(_channelsEntities[aChannel]);
                }

                List<XmxOrbitDataEntity> orbitDataEntities = new List<XmxOrbitDataEntity>();
                foreach (XmxOrbitDataEntity aDataEntity in
                    _orbitsDataControllers.Select(e => e.Item1.Entity)
                                          .Cast<XmxOrbitDataEntity>())
                {
                    // Contains compares the orbit's waveform entities with those registered for
                    // the requested channels, so an orbit whose waveform entity differs from its
                    // channel's registered one is not selected.
                    if (waveformDataEntities.Contains(aDataEntity.XWaveform) &&
                        waveformDataEntities.Contains(aDataEntity.YWaveform))
                    {
                        orbitDataEntities.Add(aDataEntity);
                    }
                }

                // Waveform availability is requested for exactly the same channels, and its
                // results are mapped back to entities through the channel id.
                var waveformsDataAvailabilities = _waveformDataReader.GetDataAvailability(from,
                                                                                          to,
                                                                                          channels);
                Dictionary<IDataEntity, IEnumerable<DateTime>> timestampsDictionary =
                    new Dictionary<IDataEntity, IEnumerable<DateTime>>();
                foreach (
                    Tuple<DataAvailability, IEnumerable<IDataEntity>> aWfDataAvailability in
                        waveformsDataAvailabilities)
                {
                    // Every waveform availability must refer to exactly one entity; any other
                    // count aborts the whole query with InvalidOperationException.
                    if (aWfDataAvailability.Item2.Count() == 1)
                    {
                        // Add throws if the waveform reader reports the same channel twice.
                        timestampsDictionary.Add(_channelsEntities[aWfDataAvailability.Item1.ChannelId],
                                                 aWfDataAvailability.Item1.Timestamps);
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }

                List<DateTime> availabilityTimestamps = new List<DateTime>();

                foreach (
                    XmxOrbitDataEntity anOrbitDataEntity in
                        orbitDataEntities)
                {
                    // An orbit is skipped when either of its waveforms got no availability entry.
                    if (timestampsDictionary.ContainsKey(anOrbitDataEntity.XWaveform) &&
                        timestampsDictionary.ContainsKey(anOrbitDataEntity.YWaveform))
                    {
                        availabilityTimestamps.Clear();

                        foreach (
                            DateTime aDateTime in
                                timestampsDictionary[anOrbitDataEntity.XWaveform])
                        {
                            // Keeps the X timestamps that Y also has, in X order. Example: X
                            // {t1,t2,t3} and Y {t2,t3,t4} give {t2,t3}.
                            if (timestampsDictionary[anOrbitDataEntity.YWaveform].Contains(aDateTime))
                            {
                                availabilityTimestamps.Add(aDateTime);
                            }
                        }

                        // An orbit whose channels share no timestamp produces no entry rather than
                        // an empty one.
                        if (availabilityTimestamps.Any())
                        {
                            result.Add(
                                new Tuple<DataAvailability, IEnumerable<IDataEntity>>(
                                    new DataAvailability(availabilityTimestamps, 0), new List<IDataEntity> {anOrbitDataEntity}));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Chooses channels the same way as GetUsedChannels and passes them to GetDataAvailability
        /// with the same time range.
        /// </summary>
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>>
            GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
        {
            if (allData)
            {
                return GetDataAvailability(from, to, _channelsEntities.Keys
                                                                      .Distinct());
            }

            List<byte> usedChannels = new List<byte>();
            foreach (
                Tuple<byte, byte> aChannelPair in
                    _orbitsDataControllers.Where(e => e.Item1.IsUsed)
                                          .Select(e => e.Item2))
            {
                usedChannels.Add(aChannelPair.Item1);
                usedChannels.Add(aChannelPair.Item2);
            }

            return GetDataAvailability(from, to, usedChannels.Distinct());
        }

        /// <summary>
        /// Expects the X availability first and the Y availability second; it returns one item per
        /// matching timestamp for each orbit on that channel pair, or an empty list if either
        /// channel could not be read.
        /// </summary>
        protected override IEnumerable<Tuple<DateTime, XmxDataItem>>
            GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning,
                        params DataAvailability[] dataAvailability)
        {
            // Any count other than two throws ArgumentException before anything is read.
            if (dataAvailability.Length != 2)
            {
                throw new ArgumentException("must be orbit availability containing two channel ids and timestamps; one pair for each channel", "dataAvailability");

            }

            // Keeps only timestamps on a whole multiple of DataRate, without duplicates. Example:
            // with a one-second rate (10,000,000 ticks), a time at .5 s leaves a remainder and is
            // dropped. DataRate must be non-zero, or the modulus throws when the sequence is
            // enumerated.
            DataAvailability xDataAvailability = new DataAvailability(dataAvailability[0].Timestamps.Where(e => e.Ticks%
                                                                                                                DataRate.Ticks == 0).Distinct(),
                                                                      dataAvailability[0].ChannelId);
            DataAvailability yDataAvailability = new DataAvailability(dataAvailability[1].Timestamps.Where(e => e.Ticks %
                                                                                                                DataRate.Ticks == 0).Distinct(),
                                                                      dataAvailability[1].ChannelId);

            // Every filtered X timestamp must also be in Y; Y may have extra ones. Example: X
            // {t1,t2} with Y {t1,t2,t3} passes, but X {t1,t3} with Y {t1} throws.
            if (xDataAvailability.Timestamps.Intersect(yDataAvailability.Timestamps).Count() !=
                xDataAvailability.Timestamps.Count())
            {
                throw new ArgumentException(
                    "timestamps from given X and Y data availabilities do not match; could not create orbit data", "dataAvailability");
            }

            IEnumerable<Tuple<DateTime, XmxDataItem>> xWaveformsTuples = null;
            // The cache is reused only when every requested timestamp was already read for this
            // channel. A channel shared by several orbits is then read from the waveform reader
            // only once. Each per-channel entry starts as an empty list, so an empty request also
            // takes this branch and reuses the stored data once the channel has been read. That
            // stored data is only present once a read has been made.
            if (_dataGotByChannel.ContainsKey(xDataAvailability.ChannelId) &&
                _timestampsGotByChannel[xDataAvailability.ChannelId].Intersect(xDataAvailability.Timestamps).Count() ==
                xDataAvailability.Timestamps.Count())
            {
                // GetData has been done on this channel availability timestamps
                xWaveformsTuples = _dataGotByChannel[xDataAvailability.ChannelId];
            }
            else
            {
                try
                {
                    // Reads the X channel with allData set to true, so the waveform reader returns
                    // data for the channel regardless of which of its own controllers are in use.
                    xWaveformsTuples = _waveformDataReader.GetData(true,
                                                                   deviceToServerConversionOffset,
                                                                   logDriverMissedDataInWarning,
                                                                   xDataAvailability);

                    // Timestamps and data are stored together, so a later request for the same
                    // channel can be served from them by the cache check above.
                    _timestampsGotByChannel[xDataAvailability.ChannelId] =
                        xWaveformsTuples.Select(e => e.Item1);
                    _dataGotByChannel[xDataAvailability.ChannelId] =
                        xWaveformsTuples;
                }
                catch (Exception ex)
                {
                    // A failed read leaves xWaveformsTuples null, so the final check produces an
                    // empty result instead of an exception.
                    _logger.Error(ex, "waveform data was not readed for device: {0}; creating of orbit data was canceled", _device.Name);
                }
            }

            // second channel
            List<Tuple<DateTime, XmxDataItem>> result = new List<Tuple<DateTime, XmxDataItem>>();

            IEnumerable<Tuple<DateTime, XmxDataItem>> yWaveformsTuples = null;
            // The Y channel uses the same cache rule as X; when X and Y share a channel, the Y
            // request is served from the data X has just stored.
            if (_dataGotByChannel.ContainsKey(yDataAvailability.ChannelId) &&
                _timestampsGotByChannel[yDataAvailability.ChannelId].Intersect(yDataAvailability.Timestamps).Count() ==
                yDataAvailability.Timestamps.Count())
            {
                // GetData has been done on this channel availability timestamps
                yWaveformsTuples = _dataGotByChannel[yDataAvailability.ChannelId];
            }
            else
            {
                try
                {
                    yWaveformsTuples = _waveformDataReader.GetData(true,
                                                                   deviceToServerConversionOffset,
                                                                   logDriverMissedDataInWarning,
                                                                   yDataAvailability);

                    // Only a non-null read is cached; a null result leaves the previous cache
                    // entry in place and yields an empty result.
                    if (yWaveformsTuples != null)
                    {
                        _timestampsGotByChannel[yDataAvailability.ChannelId] = yWaveformsTuples.Select(e => e.Item1);

                        _dataGotByChannel[yDataAvailability.ChannelId] = yWaveformsTuples;
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "waveform data was not readed for device: {0}; creating of orbit data was canceled", _device.Name);
                }
            }

            // Both channels must have data; if either read failed or returned nothing, no orbit
            // items are created.
            if (xWaveformsTuples != null && yWaveformsTuples != null)
            {
                // Picks the registered orbits, or only the used ones, whose X and Y waveforms are
                // the exact objects registered for these two channels. The query is lazy and is
                // evaluated again for each matching timestamp.
                IEnumerable<XmxOrbitDataEntity>
                    orbitEntities = ((allData)
                                 ? _orbitsDataControllers.Select(e => e.Item1.Entity as XmxOrbitDataEntity)
                                 : _orbitsDataControllers
                                     .Where(e => e.Item1.IsUsed)
                                     .Select(e => e.Item1.Entity as XmxOrbitDataEntity))
                                     .Where(e => ReferenceEquals(e.XWaveform, _channelsEntities[xDataAvailability.ChannelId]))
                                     .Where(e => ReferenceEquals(e.YWaveform, _channelsEntities[yDataAvailability.ChannelId]));

                foreach (
                    var 
                        xWaveformTup in xWaveformsTuples)
                {
                    var xWaveformTupCapture = xWaveformTup;
                    // The Y reading is matched by exact equality of the tuple timestamp; an X
                    // reading without one is skipped.
                    Tuple<DateTime, XmxDataItem> yWaveformTup = yWaveformsTuples.FirstOrDefault(
                        e => e.Item1 == xWaveformTupCapture.Item1);
                    if (yWaveformTup != null)
                    {
                        // One item is added per matching orbit, so two orbits on the same channel
                        // pair each get their own item for the same timestamp.
                        foreach (
                            XmxOrbitDataEntity anOrbitEntity in
                                orbitEntities)
                        {
                            try
                            {
                                // The tuple carries the X reading's key timestamp, and the item is
                                // stamped with the X waveform's own TimeStamp. A reading that is
                                // not an XmxWaveformDataItem is passed as null by the as cast.
                                result.Add(new Tuple<DateTime, XmxDataItem>(xWaveformTupCapture.Item1,
                                                                            new XmxOrbitDataItem(
                                                                                anOrbitEntity,
                                                                                xWaveformTupCapture.Item2.TimeStamp,
                                                                                xWaveformTupCapture.Item2 as
                                                                                XmxWaveformDataItem,
                                                                                yWaveformTup.Item2 as
                                                                                XmxWaveformDataItem)));
                            }
                            catch (ArgumentException ex)
                            {
                                // Failure for one orbit is logged (warning for ArgumentException,
                                // error otherwise), and the loop continues with the remaining
                                // orbits and timestamps.
                                _logger.Warning(ex, "orbit data could not be created for device {0}, orbit {1}, XWaveform {2} and YWaveform {3}", _device.Name, anOrbitEntity.Name, anOrbitEntity.XWaveform.Name, anOrbitEntity.YWaveform.Name);
                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex, "orbit data could not be created for device {0}, orbit {1}, XWaveform {2} and YWaveform {3}", _device.Name, anOrbitEntity.Name, anOrbitEntity.XWaveform.Name, anOrbitEntity.YWaveform.Name);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds items for used orbits only, from the waveform reader's buffers, taking X entries
        /// newer than the orbit's mark and pairing each with the Y entry of equal timestamp.
        /// </summary>
        protected override IEnumerable<XmxDataItem> GetUsedDataAccordingToItsAvailability()
        {
            List<XmxDataItem> result = new List<XmxDataItem>();

            foreach (
                IDataProviderDataEntityController dataController in
                    _orbitsDataControllers.Where(e => e.Item1.IsUsed)
                                          .Select(e => e.Item1))
            {
                // The cast throws InvalidCastException if a controller's entity is not an orbit
                // entity.
                XmxOrbitDataEntity orbitDataEntity = (XmxOrbitDataEntity) dataController.Entity;

                // Both waveforms must have a buffer; otherwise the orbit is skipped on this pass
                // and its mark stays unchanged.
                if (_waveformDataReader.WaveformsBuffers.ContainsKey(orbitDataEntity.XWaveform.Identifier) &&
                    _waveformDataReader.WaveformsBuffers.ContainsKey(orbitDataEntity.YWaveform.Identifier))
                {
                    // The filter reads the orbit's mark lazily, once per entry, so an entry is
                    // passed over once an earlier entry in the same pass has moved the mark past
                    // it.
                    foreach (
                        Tuple<DateTime, XmxWaveformDataItem> waveformInX in
                            _waveformDataReader.WaveformsBuffers[orbitDataEntity.XWaveform.Identifier]
                                               .Where(e => e.Item1 > _lastTimestampsGotByEntity[orbitDataEntity]))
                    {
                        // Y is searched linearly for an entry with the same timestamp; an X entry
                        // without one does not advance the mark, so it is considered again on the
                        // next call.
                        Tuple<DateTime, XmxWaveformDataItem> waveformInY =
                            _waveformDataReader.WaveformsBuffers[orbitDataEntity.YWaveform.Identifier].FirstOrDefault(
                                w => w.Item1 == waveformInX.Item1);
                        if (waveformInY != null)
                        {
                            try
                            {
                                result.Add(
                                    new XmxOrbitDataItem(
                                        orbitDataEntity,
                                        waveformInX.Item2.TimeStamp, 
                                        waveformInX.Item2,
                                        waveformInY.Item2));

                                _logger.Trace("Orbit data item was created for device {0}, orbit {1}, XWaveform {2} and YWaveform {3} TimeStamp: {4}", _device.Name, orbitDataEntity.Name, orbitDataEntity.XWaveform.Name, orbitDataEntity.YWaveform.Name, waveformInX.Item2.TimeStamp);

                                // The mark advances only after an item is created. A failed entry
                                // is therefore retried next time unless a later entry succeeds and
                                // moves the mark past it.
                                _lastTimestampsGotByEntity[orbitDataEntity] = waveformInX.Item1;
                            }
                            catch (Exception ex)
                            {
                                // A failure is logged and the loop carries on, leaving the mark
                                // where the last successful entry put it.
                                _logger.Error(ex, "could not create orbit data item for device {0}, orbit {1}, XWaveform {2} and YWaveform {3}", _device.Name, orbitDataEntity.Name, orbitDataEntity.XWaveform.Name, orbitDataEntity.YWaveform.Name);
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
