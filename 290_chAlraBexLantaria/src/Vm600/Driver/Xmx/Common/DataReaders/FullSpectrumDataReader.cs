/*
 * Combines pairs of single-axis spectra (an X spectrum and a Y spectrum, each read from its own
 * device channel through an XmxSpectrumDataReader) into full spectrum items with one shared
 * timestamp. The constructor maps each active Principal-mode full spectrum entity to its X and Y
 * channel ids and its controller. The availability methods intersect the timestamps the spectrum
 * reader reports for both channels. GetUsedData fetches both channels, reusing per-channel caches
 * when they already hold the requested timestamps, and pairs X and Y items by equal timestamp.
 * GetUsedDataAccordingToItsAvailability pairs items straight from the spectrum reader's buffers,
 * tracking the last emitted timestamp per entity so that later calls return only newer pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.DataReaders
{
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Xmc.Xnp;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

    internal class FullSpectrumDataReader : DataReader
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(FullSpectrumDataReader));
        private readonly XmxSpectrumDataReader _spectrumDataReader;
        private readonly IDevice _device;
        public override string Name => "Full Spectrum Data Reader";

        /// <summary>
        /// Each entry pairs an entity controller with the X and Y channel ids taken from the device
        /// references of its two spectra, in the order the constructor registered them.
        /// </summary>
        readonly List<Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>> _fullSpectrumControllers = new List<Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>>();
        /// <summary>
        /// Maps a channel id to its spectrum entity. Because the constructor uses TryAdd, the first
        /// entity registered for a channel keeps it, and full spectra sharing a channel resolve to
        /// that same entity.
        /// </summary>
        readonly Dictionary<byte, IXmxSpectrumDataEntity> _channelsEntities = new Dictionary<byte, IXmxSpectrumDataEntity>();
        /// <summary>
        /// Holds, per channel, the timestamps of the last successful fetch in GetUsedData, which
        /// serve as a cache check. Channels 0 to 15 start with an empty list.
        /// </summary>
        readonly Dictionary<byte, IEnumerable<DateTime>> _timestampsGotByChannel = new Dictionary<byte, IEnumerable<DateTime>>();
        /// <summary>
        /// Holds the key of the last pair emitted from the buffers for each entity. It starts at
        /// DateTime.MinValue, so the first buffer read takes every entry.
        /// </summary>
        readonly Dictionary<XmxFullSpectrumDataEntity, DateTime> _lastTimestampsGotByEntity = new Dictionary<XmxFullSpectrumDataEntity, DateTime>();
        /// <summary>
        /// Holds, per channel, the items returned by the last successful fetch. A channel has an
        /// entry here only after such a fetch.
        /// </summary>
        readonly Dictionary<byte, IEnumerable<Tuple<DateTime, XmxDataItem>>> _dataGotByChannel = new Dictionary<byte, IEnumerable<Tuple<DateTime, XmxDataItem>>>();

        public FullSpectrumDataReader(XmxSpectrumDataReader spectrumDataReader, IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, dataRate)
        {
            _spectrumDataReader = spectrumDataReader;
            _device = device;

            // Only entities that are active and in Principal measurement mode are considered.
            foreach (XmxFullSpectrumDataEntity fullSpectrumDataEntity in _device.GetEntities<XmxFullSpectrumDataEntity>().Where(p=>p.Value.IsActive).Where(p => p.Value.MeasurementMode == global::ch.AlraBex.Lantaria.Vm600.Xmx.XmxMeasurementMode.Principal).Select(p=>p.Value))
            {
                // An entity without a controller is logged and skipped. It gets no channel
                // mapping, no controller entry and no timestamp entry.
                if (dataProviderEntityControllersProvider.TryGetEntityController(fullSpectrumDataEntity.Identifier, out IDataProviderDataEntityController entityController))
                {
                    // XSpectrum
                    uint xSpectrumReferenceOnDevice = XmxDeviceReference.GetReferenceOnDevice(fullSpectrumDataEntity.XSpectrum);
                    uint ySpectrumReferenceOnDevice = XmxDeviceReference.GetReferenceOnDevice(fullSpectrumDataEntity.YSpectrum);

                    // Both channel ids come from the spectra's device references. A full spectrum
                    // whose X and Y share a channel adds only one mapping.
                    byte xChannelId = XmxDeviceReference.ExtractChannelId(xSpectrumReferenceOnDevice);
                    _channelsEntities.TryAdd(xChannelId, fullSpectrumDataEntity.XSpectrum);

                    byte yChannelId = XmxDeviceReference.ExtractChannelId(ySpectrumReferenceOnDevice);
                    _channelsEntities.TryAdd(yChannelId, fullSpectrumDataEntity.YSpectrum);

                    _fullSpectrumControllers.Add(new Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>(entityController, new Tuple<byte, byte>(xChannelId, yChannelId)));
                    _lastTimestampsGotByEntity.Add(fullSpectrumDataEntity, DateTime.MinValue);
                }
                else
                {
                    _logger.Error("Impossible to found entity controller for " + fullSpectrumDataEntity.Name);
                }
            }

            // Pre-creates the timestamp cache for channel ids 0 to 15. GetUsedData indexes this
            // dictionary directly, so a channel id outside that range has no entry.
            for (byte i = 0; i<16; i++)
            {
                _timestampsGotByChannel.Add(i, new List<DateTime>());
            }

            this.InitializeEntityControllerEvents();
        }

        public override IEnumerable<IDataEntityController> AvailableEntityControllers => _fullSpectrumControllers.Select(e => e.Item1);

        public override Xmc16DataClassId DataClassId => Xmc16DataClassId.FullSpectrum;

        /// <summary>
        /// With allData, every mapped channel is returned. Otherwise the X and Y channels of used
        /// controllers only are returned, with duplicates removed. For example, used pairs (1,2)
        /// and (2,3) give 1, 2 and 3.
        /// </summary>
        protected override IEnumerable<byte> GetUsedChannels(bool allData)
        {
            if (allData)
            {
                return _channelsEntities.Keys;
            }
            else
            {
                List<byte> channels = new List<byte>();

                foreach (Tuple<byte, byte> spectrumChan in _fullSpectrumControllers.Where(e => e.Item1.IsUsed).Select(e => e.Item2))
                {
                    channels.Add(spectrumChan.Item1);
                    channels.Add(spectrumChan.Item2);
                }

                return channels.Distinct();
            }
        }

        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
        {
            List<Tuple<DataAvailability, IEnumerable<IDataEntity>>> availabilityResult = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();

            // An empty channel list yields an empty result without querying the spectrum reader.
            if (channels.Any())
            {
                List<IXmxSpectrumDataEntity> availableEntitiesInGivenChannels = new List<IXmxSpectrumDataEntity>();
                foreach (byte channel in channels)
                {
                    // The indexer throws KeyNotFoundException for a channel that has no mapped
                    // spectrum entity.
                    availableEntitiesInGivenChannels.Add(_channelsEntities[channel]);
                }

                List<XmxFullSpectrumDataEntity> acceptableEntities = new List<XmxFullSpectrumDataEntity>();
                // A full spectrum qualifies only when both its X and its Y spectrum entities
                // belong to the requested channels.
                foreach (XmxFullSpectrumDataEntity fullSpectrumDataEntity in _fullSpectrumControllers.Select(e => e.Item1.Entity).Cast<XmxFullSpectrumDataEntity>())
                {
                    if (availableEntitiesInGivenChannels.Contains(fullSpectrumDataEntity.XSpectrum)
                        && availableEntitiesInGivenChannels.Contains(fullSpectrumDataEntity.YSpectrum))
                    {
                        acceptableEntities.Add(fullSpectrumDataEntity);
                    }
                }

                // On the channels provided, find common timestamps available between X and Y spectrum
                IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> dataAvailability = _spectrumDataReader.GetDataAvailability(from, to, channels);
                // Keyed by spectrum entity, found through the channel id of each availability
                // entry. Add throws if two entries resolve to the same entity.
                Dictionary<IDataEntity, IEnumerable<DateTime>> spectraTimeStampsAvailableByEntity = new Dictionary<IDataEntity, IEnumerable<DateTime>>();
                foreach (Tuple<DataAvailability, IEnumerable<IDataEntity>> spectrumDataAvailability in dataAvailability)
                {
                    // Sanity check
                    if (spectrumDataAvailability.Item2.Count() == 1)
                    {
                        // Each availability from the spectrum reader must refer to exactly one
                        // entity. Any other count throws InvalidOperationException.
                        spectraTimeStampsAvailableByEntity.Add(_channelsEntities[spectrumDataAvailability.Item1.ChannelId], spectrumDataAvailability.Item1.Timestamps);
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }

                List<DateTime> commonSpectraTimestamps = new List<DateTime>();
                foreach (XmxFullSpectrumDataEntity fullSpectrumDataEntity in acceptableEntities)
                {
                    if (spectraTimeStampsAvailableByEntity.ContainsKey(fullSpectrumDataEntity.XSpectrum)
                        && spectraTimeStampsAvailableByEntity.TryGetValue(fullSpectrumDataEntity.YSpectrum, out IEnumerable<DateTime> fullSpectrumDependingOnYSpectraAvailable))
                    {
                        // Reinitialize spectraCommonToXandY
                        commonSpectraTimestamps = new List<DateTime>();

                        // Keeps the X timestamps that also occur in Y, in X order. For example, X
                        // {t1,t2,t3} and Y {t2,t3,t4} give {t2,t3}.
                        IEnumerable<DateTime> fullSpectrumDependingOnXSpectraAvailable = spectraTimeStampsAvailableByEntity[fullSpectrumDataEntity.XSpectrum];
                        foreach (DateTime timestamp in fullSpectrumDependingOnXSpectraAvailable)
                        {
                            if (fullSpectrumDependingOnYSpectraAvailable.Contains(timestamp))
                            {
                                commonSpectraTimestamps.Add(timestamp);
                            }
                        }

                        if (commonSpectraTimestamps.Any())
                        {
                            // One result entry is added per accepted entity, and only when its
                            // common timestamp set is non-empty.
                            availabilityResult.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(new DataAvailability(commonSpectraTimestamps, 0), new List<IDataEntity> { fullSpectrumDataEntity }));
                        }
                    }
                }
            }

            return availabilityResult;
        }

        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
        {
            // The channel selection matches GetUsedChannels: all mapped channels, or only both
            // channels of each used controller, with duplicates removed.
            if (allData)
            {
                return this.GetDataAvailability(from, to, _channelsEntities.Keys.Distinct());
            }
            else
            {
                // Get used controllers
                List<byte> spectraChannelToGet = new List<byte>();
                foreach (Tuple<byte, byte> spectrumChannels in _fullSpectrumControllers.Where(e => e.Item1.IsUsed).Select(e => e.Item2))
                {
                    spectraChannelToGet.Add(spectrumChannels.Item1);
                    spectraChannelToGet.Add(spectrumChannels.Item2);
                }

                return this.GetDataAvailability(from, to, spectraChannelToGet.Distinct());
            }
        }

        protected override IEnumerable<Tuple<DateTime, XmxDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            // Index 0 must be the X channel availability and index 1 the Y channel availability.
            if (dataAvailability.Length != 2)
            {
                throw new ArgumentException("Argument dataAvailability must be an array containing a data availability for the X channel and another for the Y Channel", nameof(dataAvailability));
            }

            // From the moment that full spectrum are sent by driver, we need to make sure that the spectrum between driver and local buffer is the same
            // Even is spectrum are acquired both in time, driver can send some duplicate and lose some others, which leads to differences in tuple between local value and driver provided one
            DataAvailability xDataAvailability = new DataAvailability(dataAvailability[0].Timestamps.Distinct(), dataAvailability[0].ChannelId);
            // Duplicate timestamps are removed before the comparison and the cache checks.
            DataAvailability yDataAvailability = new DataAvailability(dataAvailability[1].Timestamps.Distinct(), dataAvailability[1].ChannelId);

            // Every X timestamp must also appear in Y. Y may hold extra timestamps: X {t1,t2} with
            // Y {t1,t2,t3} passes, while X {t1,t4} with Y {t1,t2} throws.
            if (xDataAvailability.Timestamps.Intersect(yDataAvailability.Timestamps).Count() != xDataAvailability.Timestamps.Count())
            {
                throw new ArgumentException("Both data availability for X and Y axis must contain the same timestamps", nameof(dataAvailability));
            }

            IEnumerable<Tuple<DateTime, XmxDataItem>> xSpectrumsGot = null;
            // On a cache hit, when the timestamps last fetched for this channel cover all
            // requested ones, the stored items are reused without a fetch. They may include
            // timestamps beyond those requested.
            if (_timestampsGotByChannel[xDataAvailability.ChannelId].Intersect(xDataAvailability.Timestamps).Count() == xDataAvailability.Timestamps.Count())
            {
                xSpectrumsGot = _dataGotByChannel[xDataAvailability.ChannelId];
            }
            else
            {
                try
                {
                    // Fetches this channel alone and then replaces both caches for it, so the next
                    // request with a subset of these timestamps hits the cache.
                    xSpectrumsGot = _spectrumDataReader.GetData(true, deviceToServerConversionOffset, logDriverMissedDataInWarning, new[] { xDataAvailability });
                    _timestampsGotByChannel[xDataAvailability.ChannelId] = xSpectrumsGot.Select(e => e.Item1);
                    _dataGotByChannel[xDataAvailability.ChannelId] = xSpectrumsGot;
                }
                catch (Exception e)
                {
                    // pas intéressant de remonter la trace sur l'exception
                    // Ici c'est une exception une exception connue au moment où le body a été généré.
                    if(e is InvalidVersionException) 
                        throw;
                    // Exceptions other than InvalidVersionException are only logged. xSpectrumsGot
                    // then stays null and the method returns an empty result.
                    _logger.Error(e, "Error while getting full spectrum data for {@device}", _device.Name);
                }
            }

            List<Tuple<DateTime, XmxDataItem>> result = new List<Tuple<DateTime, XmxDataItem>>();
            IEnumerable<Tuple<DateTime, XmxDataItem>> ySpectrumsGot = null;

            if (_timestampsGotByChannel[yDataAvailability.ChannelId].Intersect(yDataAvailability.Timestamps).Count() == yDataAvailability.Timestamps.Count())
            {
                ySpectrumsGot = _dataGotByChannel[yDataAvailability.ChannelId];
            }
            else
            {
                try
                {
                    ySpectrumsGot = _spectrumDataReader.GetData(true, deviceToServerConversionOffset, logDriverMissedDataInWarning, new[] { yDataAvailability });
                    _timestampsGotByChannel[yDataAvailability.ChannelId] = ySpectrumsGot.Select(e => e.Item1);
                    _dataGotByChannel[yDataAvailability.ChannelId] = ySpectrumsGot;
                }
                catch (Exception e)
                {
                    // Unlike the X fetch, every exception here is logged and swallowed. A null
                    // ySpectrumsGot also leads to an empty result.
                    _logger.Error(e, "Error while getting full spectrum data for {@device}", _device.Name);
                }
            }

            if (xSpectrumsGot != null && ySpectrumsGot != null)
            {
                IEnumerable<XmxFullSpectrumDataEntity> fullSpectrumDataEntities;
                if (allData)
                {
                    // Selects the entities whose X and Y spectra are the entities mapped to the
                    // two channels. With allData the IsUsed filter is skipped.
                    fullSpectrumDataEntities = _fullSpectrumControllers.Select(e => e.Item1.Entity as XmxFullSpectrumDataEntity).Where(e => e.XSpectrum == _channelsEntities[xDataAvailability.ChannelId]).Where(e => e.YSpectrum == _channelsEntities[yDataAvailability.ChannelId]);
                }
                else
                {
                    fullSpectrumDataEntities = _fullSpectrumControllers.Where(e => e.Item1.IsUsed).Select(e => e.Item1.Entity as XmxFullSpectrumDataEntity).Where(e => e.XSpectrum == _channelsEntities[xDataAvailability.ChannelId]).Where(e => e.YSpectrum == _channelsEntities[yDataAvailability.ChannelId]);
                }

                // Pairing is by exact timestamp equality, and the first matching Y item is taken.
                // X items without a Y partner are dropped. Each pair yields one item per selected
                // entity, keyed by the X timestamp.
                foreach (Tuple<DateTime, XmxDataItem> spectrumInX in xSpectrumsGot)
                {
                    // Get spectrum in Y with same timestamp as spectrum in X
                    Tuple<DateTime, XmxDataItem> spectrumInY = ySpectrumsGot.FirstOrDefault(w => w.Item1 == spectrumInX.Item1);

                    if (spectrumInY != null)
                    {
                        foreach (XmxFullSpectrumDataEntity fullSpectrumDataEntity in fullSpectrumDataEntities)
                        {
                            try
                            {
                                // An ArgumentException during construction is logged as a warning
                                // and any other exception as an error. In both cases only that
                                // entity at that timestamp is skipped, and the loops continue.
                                result.Add(new Tuple<DateTime, XmxDataItem>(spectrumInX.Item1, new XmxFullSpectrumDataItem(fullSpectrumDataEntity, spectrumInX.Item2.TimeStamp, (XmxSpectrumDataItem)spectrumInX.Item2, (XmxSpectrumDataItem)spectrumInY.Item2)));
                            }
                            catch (ArgumentException e)
                            {
                                // No spectra found in the full spectrum, could be normal
                                _logger.Warning(e, "Impossible to found a Xspectrum in Full Spectrum of [{@device}].[{@Entity}].[{@X}].[{@Y}]", _device.Name, fullSpectrumDataEntity.Name, fullSpectrumDataEntity.XSpectrum.Name, fullSpectrumDataEntity.YSpectrum.Name);
                            }
                            catch (Exception e)
                            {
                                _logger.Error(e, "Impossible to found a Xspectrum in Full Spectrum of [{@device}].[{@Entity}].[{@X}].[{@Y}]", _device.Name, fullSpectrumDataEntity.Name, fullSpectrumDataEntity.XSpectrum.Name, fullSpectrumDataEntity.YSpectrum.Name);
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reads from the spectrum reader's SpectraBuffers, keyed by spectrum identifier, instead
        /// of fetching. Only controllers marked as used are served.
        /// </summary>
        protected override IEnumerable<XmxDataItem> GetUsedDataAccordingToItsAvailability()
        {
            List<XmxDataItem> result = new List<XmxDataItem>();

            foreach (IDataProviderDataEntityController fullSpectrumControllerUsed in _fullSpectrumControllers.Where(e => e.Item1.IsUsed).Select(e => e.Item1))
            {
                XmxFullSpectrumDataEntity fullSpectrumDataEntity = (XmxFullSpectrumDataEntity)fullSpectrumControllerUsed.Entity;

                // An entity is skipped for this call when either of its spectrum buffers is
                // missing.
                if (_spectrumDataReader.SpectraBuffers.ContainsKey(fullSpectrumDataEntity.XSpectrum.Identifier) && _spectrumDataReader.SpectraBuffers.ContainsKey(fullSpectrumDataEntity.YSpectrum.Identifier))
                {
                    // Get only newer values
                    foreach (Tuple<DateTime, XmxSpectrumDataItem> spectrumInX in _spectrumDataReader.SpectraBuffers[fullSpectrumDataEntity.XSpectrum.Identifier].Where(e => e.Item1 > this._lastTimestampsGotByEntity[fullSpectrumDataEntity]))
                    {
                        // Y is matched by exact timestamp, and the first match is taken. X entries
                        // without a Y partner are skipped but can still match on a later call.
                        Tuple<DateTime, XmxSpectrumDataItem> spectrumInY = _spectrumDataReader.SpectraBuffers[fullSpectrumDataEntity.YSpectrum.Identifier].FirstOrDefault(w => w.Item1 == spectrumInX.Item1);

                        if (spectrumInY != null)
                        {
                            try
                            {
                                // The stored timestamp becomes the key of the last successfully
                                // paired X entry in buffer order. The next call then takes only
                                // entries with a strictly later key.
                                result.Add(new XmxFullSpectrumDataItem(fullSpectrumDataEntity, spectrumInX.Item2.TimeStamp, spectrumInX.Item2, spectrumInY.Item2));

                                // On GetUsedDataAccordingToItsAvailability, thanks to buffer, there might be data that has been given by driver, so no duplicate neither skip,
                                // but it's better to make sure if there's a permission issue when requesting with InvokeMethodsAndGetReturns
                                _lastTimestampsGotByEntity[fullSpectrumDataEntity] = spectrumInX.Item1;
                            }
                            catch (Exception e)
                            {
                                // When construction fails, the last timestamp is not advanced for
                                // this entry, so a later entry that succeeds moves it past the
                                // failed one.
                                _logger.Error(e, "Error while getting full spectrum data for {@device}", _device.Name);
                            }
                        }
                    }
                }
            }

            return result;
        }
    }
}
