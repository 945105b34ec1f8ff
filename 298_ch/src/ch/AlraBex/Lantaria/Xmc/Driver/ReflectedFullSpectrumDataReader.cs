/*
 * Builds full-spectrum data items, each an X spectrum paired with a Y spectrum, from spectra read
 * through a separate SpectrumDataReader. The constructor keeps active Principal-mode full-spectrum
 * entities that have a controller, maps the channel ids of their X and Y spectra to spectrum
 * entities, and records each controller's (X channel, Y channel) pair. The availability methods
 * choose channels, ask the spectrum reader for per-channel timestamps, and keep the timestamps
 * that a full spectrum's X and Y channels share. GetUsedData reads X and then Y for one channel
 * pair, caching the last read per channel, and joins the items on equal timestamps.
 * GetUsedDataAccordingToItsAvailability does the same join over the spectrum reader's buffers,
 * skipping timestamps already emitted per entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Configuration.Xmc.V2;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Driver
{
    /// <summary>
    /// The class responsible for reading XMC reflected full spectrum data.
    /// </summary>
    internal class ReflectedFullSpectrumDataReader : DataReader
    {
        #region Fields

        /// <summary>
        /// Static, so one logger serves every instance of this reader.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ReflectedFullSpectrumDataReader));

        /// <summary>
        /// Supplies all raw spectrum data, both through GetData and GetDataAvailability and through
        /// its SpectraBuffers. This class only pairs what it gets from here.
        /// </summary>
        private readonly SpectrumDataReader m_spectrumDataReader;
        private readonly IDevice m_device;

        #endregion

        #region Implementation of IDriver

        /// <inheritdoc/>
        public override string Name => nameof(ReflectedFullSpectrumDataReader);

        /// <inheritdoc/>
        public override IEnumerable<IDataEntityController> AvailableEntityControllers => m_fullSpectrumControllers.Select(e => e.Item1);

        /// <inheritdoc/>
        public override Xmc16DataClassId DataClassId => Xmc16DataClassId.ReflectedFullSpectrum;

        #endregion

        /// <summary>
        /// Item1 is the full-spectrum controller and Item2 is its (X channel id, Y channel id)
        /// pair. Entries are stored in the order the constructor visits the entities.
        /// </summary>
        private readonly List<Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>> m_fullSpectrumControllers = new List<Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>>();

        /// <summary>
        /// Maps a channel id to its spectrum entity. When several full spectra reference the same
        /// channel, the first entity registered for that channel is kept.
        /// </summary>
        private readonly Dictionary<byte, XmcSpectrumDataEntity> m_channelsEntities = new Dictionary<byte, XmcSpectrumDataEntity>();

        /// <summary>
        /// Timestamps of the last data read for each channel. The constructor fills an empty list
        /// for channels 0 to 15.
        /// </summary>
        private readonly Dictionary<byte, IEnumerable<DateTime>> m_timestampsGotByChannel = new Dictionary<byte, IEnumerable<DateTime>>();
        /// <summary>
        /// Last timestamp emitted per full-spectrum entity. It starts at DateTime.MinValue, so the
        /// first call takes every buffered spectrum.
        /// </summary>
        private readonly Dictionary<XmcFullSpectrumDataEntity, DateTime> m_lastTimestampsGotByEntity = new Dictionary<XmcFullSpectrumDataEntity, DateTime>();

        /// <summary>
        /// Last data read for each channel, kept in step with m_timestampsGotByChannel, so
        /// GetUsedData can reuse it.
        /// </summary>
        private readonly Dictionary<byte, IEnumerable<Tuple<DateTime, XmcDataItem>>> m_dataGotByChannel = new Dictionary<byte, IEnumerable<Tuple<DateTime, XmcDataItem>>>();

        /// <inheritdoc/>
        public ReflectedFullSpectrumDataReader(SpectrumDataReader spectrumDataReader, IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, dataRate)
        {
            m_spectrumDataReader = spectrumDataReader;
            m_device = device;

            // Only entities that are active and in Principal measurement mode take part.
            var fullSpectrumEntities = m_device.GetEntities<XmcFullSpectrumDataEntity>().Where(p => p.Value.IsActive).Where(p => p.Value.MeasurementMode == XmcMeasurementMode.Principal).Select(p => p.Value);
            foreach (var fullSpectrumEntity in fullSpectrumEntities)
            {
                // An entity with no controller is logged and left out of every map. Its channels
                // are then unknown to this reader, unless another entity registers them.
                if (dataProviderEntityControllersProvider.TryGetEntityController(fullSpectrumEntity.Identifier, out var controller))
                {
                    var xDeviceReference = DeviceReference.GetReferenceOnDevice(fullSpectrumEntity.XSpectrum);
                    var yDeviceReference = DeviceReference.GetReferenceOnDevice(fullSpectrumEntity.YSpectrum);

                    // ContainsKey keeps a shared channel from being added twice, which would make
                    // Dictionary.Add throw.
                    var channelIdXSpectrum = DeviceReference.ExtractChannelId(xDeviceReference);
                    if (!m_channelsEntities.ContainsKey(channelIdXSpectrum))
                    {
                        m_channelsEntities.Add(channelIdXSpectrum, fullSpectrumEntity.XSpectrum);
                    }
                    var channelIdYSpectrum = DeviceReference.ExtractChannelId(yDeviceReference);
                    if (!m_channelsEntities.ContainsKey(channelIdYSpectrum))
                    {
                        m_channelsEntities.Add(channelIdYSpectrum, fullSpectrumEntity.YSpectrum);
                    }

                    // The last timestamp is also set to DateTime.MinValue here, so every
                    // controller in the list has an entry in m_lastTimestampsGotByEntity.
                    m_fullSpectrumControllers.Add(new Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>(controller, new Tuple<byte, byte>(channelIdXSpectrum, channelIdYSpectrum)));
                    m_lastTimestampsGotByEntity.Add(fullSpectrumEntity, DateTime.MinValue);
                }
                else
                {
                    _logger.Error("Can not add in the driver device reflected full spectrum entity. No data entity controller exist for identifier used by this full spectrum data entity: " + fullSpectrumEntity.Name);
                }
            }

            // Channel ids are bytes 0 to 15. This loop makes the timestamp lookups in GetUsedData
            // safe for those ids.
            for (byte channelId = 0; channelId < 16; channelId++)
            {
                m_timestampsGotByChannel.Add(channelId, new List<DateTime>());
            }

            // Runs last, after m_fullSpectrumControllers is complete.
            InitializeEntityControllerEvents();
        }

        /// <inheritdoc/>
        protected override IEnumerable<byte> GetUsedChannels(bool allData)
        {
            // With allData, every mapped channel is returned, whether or not its controller is in
            // use.
            if (allData)
            {
                return m_channelsEntities.Keys;
            }

            var usedChannels = new List<byte>();
            // Each Tuple<byte, byte> is deconstructed into its two channels. For example, used
            // pairs (1,2) and (2,3) collect 1, 2, 2, 3, and Distinct then yields 1, 2, 3.
            foreach (var (x, y) in m_fullSpectrumControllers
                .Where(e => e.Item1.IsUsed)
                .Select(e => e.Item2))
            {
                usedChannels.Add(x);
                usedChannels.Add(y);
            }

            return usedChannels.Distinct();
        }

        /// <summary>
        /// Returns one availability per full spectrum whose X and Y spectra both lie among the
        /// given channels. Each holds the timestamps found on both channels. An empty channel list
        /// gives an empty result.
        /// </summary>
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
        {
            var dataAvailabilityLit = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
            if (channels.Any())
            {
                var xySpectraEntities = new List<XmcSpectrumDataEntity>();
                foreach (var channel in channels)
                {
                    // Throws KeyNotFoundException for a channel that has no mapped spectrum
                    // entity.
                    xySpectraEntities.Add(m_channelsEntities[channel]);
                }

                var xyFullSpectraEntities = new List<XmcFullSpectrumDataEntity>();
                // Cast throws if a controller's Entity is not an XmcFullSpectrumDataEntity.
                foreach (var fullSpectrumEntity in m_fullSpectrumControllers.Select(e => e.Item1.Entity).Cast<XmcFullSpectrumDataEntity>())
                {
                    if (xySpectraEntities.Contains(fullSpectrumEntity.XSpectrum) && xySpectraEntities.Contains(fullSpectrumEntity.YSpectrum))
                    {
                        xyFullSpectraEntities.Add(fullSpectrumEntity);
                    }
                }

                var availabilityOnChannels = m_spectrumDataReader.GetDataAvailability(from, to, channels);

                var availabilityTimestampsOnEntities = new Dictionary<IDataEntity, IEnumerable<DateTime>>();
                foreach (var availability in availabilityOnChannels)
                {
                    // Each availability returned per channel must carry exactly one entity.
                    // Otherwise an InvalidOperationException with no message ends the call. Add
                    // also throws if two availabilities resolve to the same spectrum entity.
                    if (availability.Item2.Count() == 1)
                    {
                        availabilityTimestampsOnEntities.Add(m_channelsEntities[availability.Item1.ChannelId], availability.Item1.Timestamps);
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }

                var intersectTimpestamps = new List<DateTime>();
                foreach (var xyFullSpectrumEntity in xyFullSpectraEntities)
                {
                    if (availabilityTimestampsOnEntities.ContainsKey(xyFullSpectrumEntity.XSpectrum) && availabilityTimestampsOnEntities.ContainsKey(xyFullSpectrumEntity.YSpectrum))
                    {
                        // The list is rebuilt for each full spectrum and keeps the order of the X
                        // timestamps. For example, X {t1,t2,t3} and Y {t2,t3,t4} give {t2,t3}.
                        intersectTimpestamps = new List<DateTime>();
                        foreach (var timestamp in availabilityTimestampsOnEntities[xyFullSpectrumEntity.XSpectrum])
                        {
                            if (availabilityTimestampsOnEntities[xyFullSpectrumEntity.YSpectrum].Contains(timestamp))
                            {
                                intersectTimpestamps.Add(timestamp);
                            }
                        }

                        if (intersectTimpestamps.Any())
                        {
                            // Built with channel id 0, and it carries only the single
                            // full-spectrum entity. An empty intersection adds nothing.
                            dataAvailabilityLit.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(new DataAvailability(intersectTimpestamps, 0), new List<IDataEntity>() { xyFullSpectrumEntity }));
                        }
                    }
                }
            }

            return dataAvailabilityLit;
        }

        /// <summary>
        /// Chooses channels the same way as GetUsedChannels, then hands them to
        /// GetDataAvailability.
        /// </summary>
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
        {
            if (allData)
            {
                return GetDataAvailability(from, to, m_channelsEntities.Keys.Distinct());
            }

            var usedChannels = new List<byte>();
            foreach (var (x, y) in m_fullSpectrumControllers
                .Where(e => e.Item1.IsUsed)
                .Select(e => e.Item2))
            {
                usedChannels.Add(x);
                usedChannels.Add(y);
            }

            return GetDataAvailability(from, to, usedChannels.Distinct());
        }

        /// <summary>
        /// Expects exactly two availabilities, X first and Y second. It reads or reuses the data of
        /// each channel, then yields one full-spectrum item per matching entity for each X
        /// timestamp that has a Y item with the same timestamp.
        /// </summary>
        protected override IEnumerable<Tuple<DateTime, XmcDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            if (dataAvailability.Length != 2)
            {
                throw new ArgumentException("The data availability to be processed must be aggregated by channel and list X then Y.", nameof(dataAvailability));
            }

            // Duplicate timestamps are removed before the X and Y sets are compared.
            var xDataAvailability = new DataAvailability(dataAvailability[0].Timestamps.Distinct(), dataAvailability[0].ChannelId);
            var yDataAvailability = new DataAvailability(dataAvailability[1].Timestamps.Distinct(), dataAvailability[1].ChannelId);
            // Only the X count is checked, so every X timestamp must appear in Y, but Y may have
            // extras. For example, X {a,b} and Y {a,b,c} pass, while X {a,b,c} and Y {a,b} throw.
            if (xDataAvailability.Timestamps.Intersect(yDataAvailability.Timestamps).Count() != xDataAvailability.Timestamps.Count())
            {
                throw new ArgumentException("The X and Y values must have same timestamps.", nameof(dataAvailability));
            }

            IEnumerable<Tuple<DateTime, XmcDataItem>> xSpectrumData = null;
            // Reuse happens when every requested timestamp is among those last read for the
            // channel. The cached data may then hold more timestamps than were asked for.
            if (m_timestampsGotByChannel[xDataAvailability.ChannelId].Intersect(xDataAvailability.Timestamps).Count() == xDataAvailability.Timestamps.Count())
            {
                xSpectrumData = m_dataGotByChannel[xDataAvailability.ChannelId];
            }
            else
            {
                try
                {
                    // Passes true as the first argument of GetData. The cached timestamps are a
                    // LINQ projection over the returned data.
                    xSpectrumData = m_spectrumDataReader.GetData(true, deviceToServerConversionOffset, logDriverMissedDataInWarning, xDataAvailability);
                    m_timestampsGotByChannel[xDataAvailability.ChannelId] = xSpectrumData.Select(e => e.Item1);
                    m_dataGotByChannel[xDataAvailability.ChannelId] = xSpectrumData;
                }
                catch (InvalidVersionException)
                {
                    // A version error from the X read stops the call. Any other exception is
                    // logged and leaves xSpectrumData null.
                    throw;
                }
                catch (Exception e)
                {
                    _logger.Error(e, RtmIdentifier.XmcFullSpectrumX400IssueWhileReadingBinDataFile, m_device.Name);
                }
            }

            var usedSpectraInBin = new List<Tuple<DateTime, XmcDataItem>>();
            IEnumerable<Tuple<DateTime, XmcDataItem>> ySpectrumData = null;
            if (m_timestampsGotByChannel[yDataAvailability.ChannelId].Intersect(yDataAvailability.Timestamps).Count() == yDataAvailability.Timestamps.Count())
            {
                ySpectrumData = m_dataGotByChannel[yDataAvailability.ChannelId];
            }
            else
            {
                try
                {
                    ySpectrumData = m_spectrumDataReader.GetData(true, deviceToServerConversionOffset, logDriverMissedDataInWarning, yDataAvailability);
                    m_timestampsGotByChannel[yDataAvailability.ChannelId] = ySpectrumData.Select(e => e.Item1);
                    m_dataGotByChannel[yDataAvailability.ChannelId] = ySpectrumData;
                }
                catch (Exception e)
                {
                    // Any exception from the Y read, a version error included, is logged here and
                    // leaves ySpectrumData null.
                    _logger.Error(e, RtmIdentifier.XmcFullSpectrumX400IssueWhileReadingBinDataFile, m_device.Name);
                }
            }

            // If either side failed to load, the result is empty.
            if (xSpectrumData != null && ySpectrumData != null)
            {
                // Selects entities whose X and Y spectra are those mapped to the two channels.
                // With allData, controllers not in use are included too.
                var dataEntities = allData ? m_fullSpectrumControllers.Select(e => e.Item1.Entity as XmcFullSpectrumDataEntity).Where(e => e.XSpectrum == m_channelsEntities[xDataAvailability.ChannelId]).Where(e => e.YSpectrum == m_channelsEntities[yDataAvailability.ChannelId]) : m_fullSpectrumControllers.Where(e => e.Item1.IsUsed).Select(e => e.Item1.Entity as XmcFullSpectrumDataEntity).Where(e => e.XSpectrum == m_channelsEntities[xDataAvailability.ChannelId]).Where(e => e.YSpectrum == m_channelsEntities[yDataAvailability.ChannelId]);
                foreach (var xSpectrum in xSpectrumData)
                {
                    // Y is matched by exact timestamp with a linear search for each X item. An X
                    // item with no Y partner is skipped.
                    var yItem = ySpectrumData.FirstOrDefault(e => e.Item1 == xSpectrum.Item1);
                    if (yItem != null)
                    {
                        foreach (var datEntity in dataEntities)
                        {
                            try
                            {
                                // One item is made per matching entity, so several entities
                                // sharing the same X/Y pair give several items with the same
                                // timestamp. A failed cast to XmcSpectrumDataItem falls into the
                                // general catch.
                                usedSpectraInBin.Add(new Tuple<DateTime, XmcDataItem>(xSpectrum.Item1, new XmcFullSpectrumDataItem(datEntity, xSpectrum.Item2.TimeStamp, (XmcSpectrumDataItem)xSpectrum.Item2, (XmcSpectrumDataItem)yItem.Item2)));
                            }
                            catch (ArgumentException e)
                            {
                                // An ArgumentException from the item constructor is logged as a
                                // warning, and any other exception as an error. In both cases the
                                // loop moves on to the next entity.
                                _logger.Warning(e, RtmIdentifier.XmcFullSpectrumIncoherencyConfigurationVsData, m_device.Name, datEntity.Name, datEntity.XSpectrum.Name, datEntity.YSpectrum.Name);
                            }
                            catch (Exception e)
                            {
                                _logger.Error(e, RtmIdentifier.XmcFullSpectrumIncoherencyConfigurationVsData, m_device.Name, datEntity.Name, datEntity.XSpectrum.Name, datEntity.YSpectrum.Name);
                            }
                        }
                    }
                }
            }

            return usedSpectraInBin;
        }

        /// <summary>
        /// Pairs the buffered X and Y spectra of each used full spectrum, emitting only X
        /// timestamps later than the last one emitted for that entity.
        /// </summary>
        protected override IEnumerable<XmcDataItem> GetUsedDataAccordingToItsAvailability()
        {
            var usedFullSpectrumData = new List<XmcDataItem>();
            foreach (var fullSpectrumDataEntity in m_fullSpectrumControllers.Where(e => e.Item1.IsUsed).Select(e => e.Item1).Select(e => (XmcFullSpectrumDataEntity)e.Entity))
            {
                // Both spectra need a buffer under their identifier, or the entity is skipped on
                // this call.
                if (m_spectrumDataReader.SpectraBuffers.ContainsKey(fullSpectrumDataEntity.XSpectrum.Identifier) && m_spectrumDataReader.SpectraBuffers.ContainsKey(fullSpectrumDataEntity.YSpectrum.Identifier))
                {
                    // The strict greater-than keeps a timestamp already emitted from being emitted
                    // again.
                    foreach (var spectrumInX in m_spectrumDataReader.SpectraBuffers[fullSpectrumDataEntity.XSpectrum.Identifier].Where(e => e.Item1 > m_lastTimestampsGotByEntity[fullSpectrumDataEntity]))
                    {
                        var spectrumInY = m_spectrumDataReader.SpectraBuffers[fullSpectrumDataEntity.YSpectrum.Identifier].FirstOrDefault(w => w.Item1 == spectrumInX.Item1);
                        if (spectrumInY != null)
                        {
                            try
                            {
                                usedFullSpectrumData.Add(new XmcFullSpectrumDataItem(fullSpectrumDataEntity, spectrumInX.Item2.TimeStamp, spectrumInX.Item2, spectrumInY.Item2));
                                // Advanced only after the item is added, so a spectrum whose item
                                // construction throws does not move the marker by itself.
                                m_lastTimestampsGotByEntity[fullSpectrumDataEntity] = spectrumInX.Item1;
                            }
                            catch (Exception e)
                            {
                                _logger.Error(e, RtmIdentifier.XmcFullSpectrumIssueWhileProcessingBinDataFile, m_device.Name);
                            }
                        }
                    }
                }
            }

            // Holds only the items that were built without error. It is empty when nothing is used
            // or no new pairs exist.
            return usedFullSpectrumData;

        }
    }
}
