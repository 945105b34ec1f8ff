/*
 * Builds shaft centerline samples by pairing X-gap and Y-gap values taken from a separate static
 * reader of extracted data. The constructor keeps the device's active, principal-mode centerline
 * entities whose controllers can be found, and gives each a last-delivered timestamp. Availability
 * is taken from the extracted reader on the single channel 0 and narrowed to centerlines whose two
 * gaps both have data. Two data paths join X and Y samples that share a timestamp into cartesian
 * pair items. One answers an explicit availability request. The other reads the extracted reader's
 * buffers under its read lock and moves each entity's timestamp forward.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Driver;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Xmc16.XmcMachine
{
    internal class ShaftCenterLineExtractionDataReader : DataReader
    {
        #region private Fields

        private static readonly Logger _logger = LoggerProvider.GetLogger("AngularExtractionDataReader");

        /// <summary>
        /// Source of all gap data; both its GetData results and its raw buffers and lock are used
        /// directly.
        /// </summary>
        private readonly StaticDataReader m_extractedDataReader;

        private readonly IDevice m_device;

        /// <summary>
        /// Filled only in the constructor, in the order the entities are enumerated; the same list
        /// is exposed as AvailableEntityControllers.
        /// </summary>
        private readonly List<IDataProviderDataEntityController> m_shaftsCenterLineEntityControllers =
            new List<IDataProviderDataEntityController>();

        /// <summary>
        /// Key timestamp of the last pair delivered per entity by
        /// GetUsedDataAccordingToItsAvailability; starting at DateTime.MinValue makes the first
        /// call take every buffered X sample.
        /// </summary>
        private readonly Dictionary<XmcShaftCenterlineDataEntity, DateTime> m_lastTimestampsGotByEntity =
            new Dictionary<XmcShaftCenterlineDataEntity, DateTime>();

        #endregion

        public override string Name => "Xmc16DataReaderForShaftsCenterLineExtraction";

        public override IEnumerable<IDataEntityController> AvailableEntityControllers
        {
            get { return m_shaftsCenterLineEntityControllers; }
        }

        /// <inheritdoc />
        public override Xmc16DataClassId DataClassId
        {
            get { return Xmc16DataClassId.XMC16_CONFIGURATION_COMBINEDDYNAMIC_SHAFTPOSITION_USERTABLE_RAW; }
        }

        #region Constructor

        /// <summary>
        ///     Constructor.
        /// </summary>
        /// <param name="extractedDataReader"> The reader of extracted data</param>
        /// <param name="device">Device</param>
        /// <param name="dataRate">Data rate</param>
        /// <param name="dataProviderEntityControllersProvider">Data provider entity controllers provider</param>
        public ShaftCenterLineExtractionDataReader(StaticDataReader extractedDataReader, IDevice device,
            TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, dataRate)
        {
            m_extractedDataReader = extractedDataReader;
            m_device = device;
            // Bit test: an entity passes when its Active flag is set, whatever other activation
            // flags it carries, and only in principal measurement mode.
            foreach (var xmcShaftCenterlineDataEntity in m_device.GetEntities<XmcShaftCenterlineDataEntity>()
                         .Where(p => (p.Value.ActivationState & ActivationState.Active) == ActivationState.Active)
                         .Where(p => p.Value.MeasurementMode == XmcMeasurementMode.Principal)
                         .Select(p => p.Value))
            {
                // An entity without a controller is only logged, so it enters neither collection
                // and the list and dictionary stay in step; the same entity appearing twice would
                // make Dictionary.Add throw.
                if (dataProviderEntityControllersProvider.TryGetEntityController(xmcShaftCenterlineDataEntity.Identifier,
                        out IDataProviderDataEntityController entityController))
                {
                    m_shaftsCenterLineEntityControllers.Add(entityController);
                    m_lastTimestampsGotByEntity.Add(xmcShaftCenterlineDataEntity, DateTime.MinValue);
                }
                else
                {
                    _logger.Error("Controller could not be found for " + xmcShaftCenterlineDataEntity.Name);
                }
            }
            
            InitializeEntityControllerEvents();
        }

        #endregion

        #region Methods

        /// <summary>
        /// <see cref="DataReader.GetUsedChannels"/>
        /// </summary>
        protected override IEnumerable<byte> GetUsedChannels(bool allData)
        {
            // This reader reads no device channel of its own; everything comes through the
            // extracted reader.
            return Xmc16ChannelIdFactory.NoChannel;
        }


        /// <summary>
        ///     <see cref="DataReader.GetDataAvailabilityOnGivenChannels" />
        /// </summary>
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>>
            GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
        {
            var dataAvailabilityByChannel = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
            // Only a request for exactly the one channel 0 is answered; any other channel set,
            // including an empty one, gives an empty result.
            if (channels.Count() == 1 && channels.First() == 0)
            {
                // SingleOrDefault throws if the extracted reader reports more than one entry, and
                // yields null, hence an empty result, when it reports none.
                var dataAvailabilityExtractedData = m_extractedDataReader.GetDataAvailability(from, to, channels)
                    .SingleOrDefault();
                if (dataAvailabilityExtractedData != null)
                {
                    var availableEntities = dataAvailabilityExtractedData.Item2;
                    var dataAvailability = dataAvailabilityExtractedData.Item1;
                    var usedEntitiesEntityIdsWithData = new List<IDataEntity>();
                    foreach (var shaftCenterLine in m_shaftsCenterLineEntityControllers.Select(e =>
                                e.Entity).Cast<XmcShaftCenterlineDataEntity>())
                    {
                        // A centerline counts only when both gap configurations have data; for
                        // example X available but Y missing leaves it out.
                        if (availableEntities.Contains(shaftCenterLine.XGap) &&
                            availableEntities.Contains(shaftCenterLine.YGap))
                        {
                            usedEntitiesEntityIdsWithData.Add(shaftCenterLine);
                        }
                    }

                    // The availability entry is added even when no centerline qualified, carrying
                    // an empty entity list.
                    dataAvailabilityByChannel.Add(
                        new Tuple<DataAvailability, IEnumerable<IDataEntity>>(dataAvailability,
                            usedEntitiesEntityIdsWithData));
                }
            }

            return dataAvailabilityByChannel;
        }

        /// <summary>
        ///     <see cref="DataReader.GetDataAvailabilityAccordingToUsedControllers" />
        /// </summary>
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>>
            GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
        {
            // With no used controller the extracted reader is not queried at all.
            if (!m_shaftsCenterLineEntityControllers.Any(
                    e => e.IsUsed))
            {
                return new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
            }

            // Asks on the no-channel set, the same channel GetUsedData accepts.
            return GetDataAvailability(from, to, Xmc16ChannelIdFactory.NoChannel);
        }

        /// <inheritdoc />
        protected override IEnumerable<Tuple<DateTime, XmcDataItem>> GetUsedData(bool allData,
            TimeSpan deviceToServerConversionOffset,
            bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            // Preconditions: exactly one availability entry, on channel 0; anything else throws
            // before any data is read.
            if (dataAvailability.Length != 1)
            {
                throw new ArgumentException("For this reader, only one unique DataAvailability is expected",
                    nameof(dataAvailability));
            }

            if (dataAvailability[0].ChannelId != 0)
            {
                throw new ArgumentException(
                    $"{nameof(dataAvailability)}:channel must always be {Xmc16ChannelIdFactory.NoChannel}",
                    nameof(dataAvailability));
            }

            IEnumerable<Tuple<DateTime, XmcDataItem>> rawDataAxisGap = null;
            try
            {
                // Always requests all data (true) from the extracted reader; choosing entities by
                // allData happens below.
                rawDataAxisGap = m_extractedDataReader.GetData(true,
                    deviceToServerConversionOffset, logDriverMissedDataInWarning, dataAvailability);
            }
            catch (Exception e)
            {
                // A version error propagates to the caller; any other failure is logged and leaves
                // rawDataAxisGap null, so an empty list is returned.
                if (e is InvalidVersionException)
                {
                    throw;
                }

                _logger.Error(e, "{0} Will try again later.", m_device.Name);
                //Try to read data later (maybe used the data controllers have changed so DataReaders available for
                //this device will be different since last time
            }

            var data = new List<Tuple<DateTime, XmcDataItem>>();
            if (rawDataAxisGap != null)
            {
                // allData takes every centerline controller; otherwise only those currently marked
                // used.
                foreach (var entity in allData
                             ? m_shaftsCenterLineEntityControllers.Select(e => e.Entity as XmcShaftCenterlineDataEntity)
                             : m_shaftsCenterLineEntityControllers.Where(e => e.IsUsed)
                                 .Select(e => e.Entity as XmcShaftCenterlineDataEntity))
                {
                    // Samples are matched to a gap by reference to its configuration object, not
                    // by identifier; these lazy queries are re-run on each enumeration.
                    var rawDataXGap = rawDataAxisGap.Where(e =>
                        ReferenceEquals(((ILantariaDataItem)e.Item2).Configuration, entity.XGap));
                    var rawDataYGap = rawDataAxisGap.Where(e =>
                        ReferenceEquals(((ILantariaDataItem)e.Item2).Configuration, entity.YGap));

                    foreach (var xExtractedData in rawDataXGap)
                    {
                        // Y is paired to X by an equal key timestamp; an X sample with no such Y
                        // is dropped, and if several Y samples share it the first is taken.
                        var yExtractedData = rawDataYGap.FirstOrDefault(e => e.Item1 == xExtractedData.Item1);

                        if (yExtractedData != null)
                        {
                            try
                            {
                                // Speed comes from the X sample only; the Y sample's speed is
                                // ignored.
                                float? speed = xExtractedData.Item2.IsSpeedAvailable ? xExtractedData.Item2.Speed : null;
                                // Flags of both axes are OR-ed, so a flag set on either gap
                                // appears on the pair; X amplitude becomes x and Y amplitude
                                // becomes y.
                                data.Add(new Tuple<DateTime, XmcDataItem>(xExtractedData.Item1,
                                    new XmcCartesianPairDataItem(entity,
                                        xExtractedData.Item2.TimeStamp,
                                        new LantariaCartesianValue(xExtractedData.Item2.GetAmplitude(),
                                            yExtractedData.Item2.GetAmplitude()),
                                        xExtractedData.Item2.Flags | yExtractedData.Item2.Flags, speed)));
                            }
                            catch (Exception ex)
                            {
                                // A pair that fails to build is skipped; remaining samples and
                                // entities are still processed.
                                _logger.Error(ex, "Shaft centerline value could not be created and will be ignored. {0}", m_device.Name);
                            }
                        }
                    }
                }
            }

            return data;
        }

        /// <inheritdoc />
        protected override IEnumerable<XmcDataItem> GetUsedDataAccordingToItsAvailability()
        {
            var data = new List<XmcDataItem>();

            // Only used controllers are read here; there is no all-data option on this path.
            foreach (var controller in m_shaftsCenterLineEntityControllers.Where(e => e.IsUsed))
            {
                var shaftCenterLineDataEntity = (XmcShaftCenterlineDataEntity)controller.Entity;
                // The read lock is held per entity while its two buffers are read, and released
                // before the next entity.
                using (m_extractedDataReader.GetDataAcquisitionReadLock())
                {
                    //Look in both bufferValue in case they are unsynchronized
                    if (m_extractedDataReader.ExtractedDataBuffers.ContainsKey(shaftCenterLineDataEntity.XGap.Identifier)
                        && m_extractedDataReader.ExtractedDataBuffers.ContainsKey(
                            shaftCenterLineDataEntity.YGap.Identifier))
                    {
                        // Buffers are looked up by gap identifier; only X samples whose key is
                        // later than the entity's last delivered timestamp are considered.
                        foreach (var extractedDataXGap in m_extractedDataReader.ExtractedDataBuffers[shaftCenterLineDataEntity.XGap.Identifier].Where(
                                     e => e.Item1 > m_lastTimestampsGotByEntity[shaftCenterLineDataEntity]))
                        {
                            var xExtractedData = extractedDataXGap;
                            // If Y has no sample at this key, the X sample is skipped without
                            // moving the timestamp. For example, with X at t1 and t2 and Y only at
                            // t2, t1 is skipped and the mark becomes t2, so t1 is not looked at
                            // again on later calls.
                            var extractedDataYAxis = m_extractedDataReader.ExtractedDataBuffers[shaftCenterLineDataEntity.YGap.Identifier]
                                .FirstOrDefault(e => e.Item1 == xExtractedData.Item1);
                            
                            if (extractedDataYAxis != null)
                            {
                                float? speed = extractedDataXGap.Item2.IsSpeedAvailable ? extractedDataXGap.Item2.Speed : null;
                                data.Add(new XmcCartesianPairDataItem(shaftCenterLineDataEntity,
                                    extractedDataXGap.Item2.TimeStamp,
                                    new LantariaCartesianValue(extractedDataXGap.Item2.GetAmplitude(),
                                        extractedDataYAxis.Item2.GetAmplitude()),
                                    extractedDataXGap.Item2.Flags | extractedDataYAxis.Item2.Flags, speed));

                                // Set to this sample's key so the next call starts after it.
                                m_lastTimestampsGotByEntity[shaftCenterLineDataEntity] = extractedDataXGap.Item1;
                            }
                        }
                    }
                }
            }

            return data;
        }

        #endregion
    }
}
