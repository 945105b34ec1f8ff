using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xmc.Driver;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;


namespace CymeDor.LANRIRIX._2.Drivers.Vm600
{
    /// <summary>
    /// Object responsible to provide the desired data collected from LANRIRIX_2.2 hardware to the server.
    /// </summary>
    internal class LanririxOrbitDataReader : DataReader
    {
        #region Private members
        private static readonly Logger _logger = LoggerProvider.GetLogger("Driver");

        /// <summary>
        /// The data reader used to manage extracted data.
        /// </summary>
        private readonly StaticDataReader m_extractedDataReader;

        /// <summary>
        /// The active entities that are involved in the Orbit data type. The entities are present builded with both waveforms entities.
        /// </summary>
        private readonly List<IDataProviderDataEntityController> m_filteredOrbitsEntityControllers = new List<IDataProviderDataEntityController>();

        /// <summary>
        /// Record the timestamp of the last data got, by filtered orbit data entity. This is important to track the progression of the obiritng when mixing up rev data and raw data in the orbit representation.
        /// </summary>
        private readonly Dictionary<XmcFilteredOrbitDataEntity, DateTime> m_lastTimestampsGotByEntity = new Dictionary<XmcFilteredOrbitDataEntity, DateTime>();

        #endregion

        #region	Constructors

        /// <summary>
        /// Initializes a new instance of the LanririxOrbitDataReader class.
        /// </summary>
        /// <param name="extractedDataReader">The StaticDataReader instance which handles the data extraction of the different hardware entities (waveforms and vectors).</param>
        /// <param name="device">The configuration entity of the device which support this driver.</param>
        /// <param name="dataRate">The driver data transfer rate.</param>
        /// <param name="dataProviderEntityControllersProvider">Data provider data entities manager that can be used to get LanririxWaveformDataEntityController for constructed filtered orbit.</param>
        public LanririxOrbitDataReader(StaticDataReader extractedDataReader, ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
            : base(device, dataRate)
        {
            m_extractedDataReader = extractedDataReader;   //since this reader provide data related to Orbit type, neeeded waveforms (X and Y channels) will have to be handled in the XmcDataReader instance extractedDataReader

            // Only active entities in orbital measurement mode are tracked; an entity with no
            // matching controller is logged and left out, so it never appears in either
            // collection.
            foreach (var filteredOrbitDataEntity in Device.GetEntities<XmcFilteredOrbitDataEntity>().Where(p => p.Value.IsActive && p.Value.MeasurementMode == XmcMeasurementMode.Principal).Select(p => p.Value))
            {
                IDataProviderDataEntityController dataProviderEntityController;
                if (dataProviderEntityControllersProvider.TryGetEntityController(filteredOrbitDataEntity.Identifier, out dataProviderEntityController))
                {
                    m_filteredOrbitsEntityControllers.Add(dataProviderEntityController);
                    //minimum value to ensure any acquired timestamp is later than the last one got
                    m_lastTimestampsGotByEntity.Add(filteredOrbitDataEntity, DateTime.MinValue);
                }
                else
                {
                    _logger.Error("Data provider data entity controller from filtered orbital dataentity " + filteredOrbitDataEntity.Name + " did not found.");
                }
            }

            // Controller events are hooked only after the list is filled, so every controller
            // found above is covered.
            InitializeEntityControllerEvents();
        }
        #endregion

        #region DataReader members

        /// <summary>
        /// Gets the name of the data reader.
        /// </summary>
        public override string Name
        {
            get { return nameof(LanririxOrbitDataReader); }
        }

        /// <summary>
        /// Gets the entity controllers handled by this data reader.
        /// </summary>
        public override IEnumerable<IDataEntityController> AvailableEntityControllers
        {
            get { return m_filteredOrbitsEntityControllers; }
        }

        /// <summary>
        /// Gets the data class handled by this data reader.
        /// </summary>
        public override Xmc16DataClassId DataClassId
        {
            get { return Xmc16DataClassId.Orbit; }
        }

        /// <summary>
        /// Returns the list of channels that must be handled by the driver.
        /// </summary>
        /// <param name="allData">Flag which specifies if all available data or only subscribed data should be considered to compute considered data channels.</param>
        /// <returns>The information, about the channels used by the driver implementation.</returns>
        protected override IEnumerable<byte> GetUsedChannels(bool allData)
        {
            //no channelid specific for Orbit data type
            return Xmc16ChannelIdFactory.NoChannel;
        }

        /// <summary>
        /// Computes the period of data that has been acquired on the given list of channels.
        /// </summary>
        /// <param name="from">The starting timestamp of the request period.</param>
        /// <param name="to">The ending timestamp of the request period.</param>
        /// <param name="channels">The channels that should be requested.</param>
        /// <returns>The data acquisition availability for the request period on requested channels.</returns>
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
        {
            var dataAvailabilitiesWithAssociatedEntities = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
            //only the request on the single channelId 0 (no specific channel) is handled for the Orbit data type
            if (channels.Count() == 1 && channels.First() == 0)
            {
                // SingleOrDefault expects at most one availability entry for channel 0 and throws
                // if the extracted data reader returns more; when there is none, the result stays
                // empty.
                var waveformdataAvailability = m_extractedDataReader.GetDataAvailability(from, to, channels).SingleOrDefault();
                if (waveformdataAvailability != null)
                {
                    var availableWfEntities = waveformdataAvailability.Item2;
                    var waveformDataAvailability = waveformdataAvailability.Item1;

                    //the available entities for this orbit entity are only the one for which raw data has been received
                    var availableOrbitEntities = new List<IDataEntity>();

                    foreach (var orbitEntityController in m_filteredOrbitsEntityControllers.Select(e => e.Entity)
                                                             .Cast<XmcFilteredOrbitDataEntity>())
                    {
                        // An orbit entity counts as available only when both its X and Y vector
                        // entities are in the waveform availability; if only one axis is present,
                        // the orbit is left out while the time range is still reported.
                        if (availableWfEntities.Contains(orbitEntityController.XVector) && availableWfEntities.Contains(orbitEntityController.YVector))
                        {
                            availableOrbitEntities.Add(orbitEntityController);
                        }
                    }

                    dataAvailabilitiesWithAssociatedEntities.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(waveformDataAvailability, availableOrbitEntities));
                }
            }
            return dataAvailabilitiesWithAssociatedEntities;
        }

        /// <summary>
        /// Computes the data acquisition period of the used channels.
        /// </summary>
        /// <param name="allData">Include data about all the data channels even if the entity controller is not used.</param>
        /// <param name="from">The starting timestamp of the request.</param>
        /// <param name="to">The ending timestamp of the request.</param>
        /// <returns>The data acquisition availability  for the request period on used channels.</returns>
        protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
        {
            //if no entity controller is requested, quit the method with an empty result set
            if (!m_filteredOrbitsEntityControllers.Any(e => e.IsUsed))
            {
                IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> waveformdataAvailabilityWithEntities = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
                return waveformdataAvailabilityWithEntities;
            }
            //else, execute main method with no specific channel
            return GetDataAvailability(from, to, Xmc16ChannelIdFactory.NoChannel);
        }

        /// <summary>
        /// Computes the data with timestamp collected on the given channels
        /// </summary>
        /// <param name="allData">Specifies whether to get all data or only data from entities with at least one controller in use.</param>
        /// <param name="deviceToServerConversionOffset">The conversion offset from device time to york time.</param>
        /// <param name="logDriverMissedDataInWarning">Specifies whether to log driver missed data using a warning level. If not specified, driver missed data are logged using a debug level.</param>
        /// <param name="dataAvailability">The time ranges when data has been acquired on the given channels. Combining this information to the channels allows knowing when which data items were produced.</param>
        /// <returns>Used valid data to be sent to the server.</returns>
        protected override IEnumerable<Tuple<DateTime, XmcDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
        {
            // The orbit type is exposed only through the single "no channel" id 0, as
            // GetUsedChannels returns, so any other shape of request is refused.
            if (dataAvailability.Length != 1)
            {
                throw new ArgumentException("On Orbit data type managed by LanririxOrbitDataReader class, data availability should have only one dataAvailability (number of channels supported = 1).", nameof(dataAvailability));
            }

            if (dataAvailability[0].ChannelId != 0)
            {
                throw new ArgumentException("On Orbit data type managed by LanririxOrbitDataReader class, data availability channelId should be 0 (no specific channel).", nameof(dataAvailability));
            }

            IEnumerable<Tuple<DateTime, XmcDataItem>> extractedData = null;
            try
            {
                // All extracted data is requested (allData true) whatever this reader's own flag
                // is, because an orbit in use may depend on vectors whose own controllers are not
                // in use. The filtering by use is done below on the orbit entities.
                extractedData = m_extractedDataReader.GetData(true, deviceToServerConversionOffset, logDriverMissedDataInWarning, dataAvailability);
            }
            catch (Exception ex)
            {
                // Extraction failures are logged rather than thrown, so a failed call returns an
                // empty list instead of failing the whole driver cycle.
                _logger.Error(ex, "Exception occured during raw waveforms bufferization for device {0}", Device.Name);
            }

            var extractedOrbitData = new List<Tuple<DateTime, XmcDataItem>>();

            if (extractedData != null)
            {
                foreach (var entity in (allData ? m_filteredOrbitsEntityControllers.Select(e => e.Entity as XmcFilteredOrbitDataEntity) :
                               m_filteredOrbitsEntityControllers.Where(e => e.IsUsed).Select(e => e.Entity as XmcFilteredOrbitDataEntity)))
                {
                    // These are lazy queries over extractedData, so every X sample scans the Y
                    // query again; cost grows with the number of X samples times the number of Y
                    // samples for each entity.
                    var xExtractedData = extractedData.Where(e => ((ILantariaDataItem)e.Item2).Configuration == entity.XVector);
                    var yExtractedData = extractedData.Where(e => ((ILantariaDataItem)e.Item2).Configuration == entity.YVector);

                    foreach (var xData in xExtractedData)
                    {
                        // The Y sample is matched on the exact timestamp of the X sample; if the Y
                        // list holds several with that timestamp, only the first is used. X
                        // samples with no Y partner are dropped silently.
                        var correspondingYData = yExtractedData.FirstOrDefault(e => e.Item1 == xData.Item1);
                        if (correspondingYData != null)
                        {
                            try
                            {
                                // The orbit is timestamped with the X item's own TimeStamp, while
                                // the tuple key below uses the extraction timestamp, which can
                                // differ.
                                var orbitMeasurements = CreateFilteredOrbit(entity, xData.Item2, correspondingYData.Item2, xData.Item2.TimeStamp);
                                extractedOrbitData.Add(new Tuple<DateTime, XmcDataItem>(xData.Item1, orbitMeasurements));
                            }
                            catch (Exception ex)
                            {
                                // A failure for one pair is logged and only that pair is skipped;
                                // the other pairs and entities are still processed.
                                _logger.Error(ex, "LanririxOrbitDataReader.GetUsedData raw waveforms buffer managing failed for device {0}", Device.Name);
                            }
                        }
                    }
                }
            }
            return extractedOrbitData;
        }

        /// <summary>
        /// Gets the used data to transfer to the server according to controllers availability.
        /// It also takes the acquisition times into account.
        /// Hence only data channels with data that has been acquired will be sent.
        /// </summary>
        /// <returns>
        /// Only data with timestamp which is actually used.
        /// </returns>
        protected override IEnumerable<XmcDataItem> GetUsedDataAccordingToItsAvailability()
        {
            var extractedOrbitData = new List<XmcDataItem>();

            foreach (var filteredOrbitDataEntity in m_filteredOrbitsEntityControllers.Where(e => e.IsUsed).Select(e => (XmcFilteredOrbitDataEntity)e.Entity))
            {
                // The read lock is held per orbit entity, so the X and Y buffers are checked,
                // filtered and read as one consistent state for that entity, but different
                // entities may see buffers from different acquisitions.
                using (m_extractedDataReader.GetDataAcquisitionReadLock())//hold the read lock of the extraction buffers.
                { 
                    // An orbit is built only when both its X and Y vectors have an extraction
                    // buffer; if either is missing, the entity yields nothing on this call and its
                    // last timestamp stays unchanged.
                    if (m_extractedDataReader.ExtractedDataBuffers.ContainsKey(filteredOrbitDataEntity.XVector.Identifier) &&
                        m_extractedDataReader.ExtractedDataBuffers.ContainsKey(filteredOrbitDataEntity.YVector.Identifier))
                    {
                        //Use only raw waveform acquired after the last call to bufferize the newly extracted data from circular arrays to raw waveform buffer.
                        var xExtractedData = m_extractedDataReader.ExtractedDataBuffers[filteredOrbitDataEntity.XVector.Identifier]
                            .Where(e => e.Item1 > m_lastTimestampsGotByEntity[filteredOrbitDataEntity]);

                        foreach (var xData in xExtractedData)
                        {
                            // The Y partner must carry exactly the same extraction timestamp as
                            // the X sample; an X sample with no such Y is skipped and does not
                            // advance the last timestamp, so it is not retried once a later pair
                            // succeeds.
                            var correspondingYData = m_extractedDataReader.ExtractedDataBuffers[filteredOrbitDataEntity.YVector.Identifier].FirstOrDefault(e => e.Item1 == xData.Item1);
                            if (correspondingYData != null)
                            {
                                try
                                {
                                    var orbitMeasurements = CreateFilteredOrbit(filteredOrbitDataEntity, xData.Item2, correspondingYData.Item2, xData.Item2.TimeStamp);
                                    extractedOrbitData.Add(orbitMeasurements);
                                    // The watermark moves only after a pair has been built, and X
                                    // samples are taken in buffer order, so the next call skips
                                    // every pair up to this one. If the buffer is not in time
                                    // order, an older unsent pair would later be filtered out.
                                    m_lastTimestampsGotByEntity[filteredOrbitDataEntity] = xData.Item1;
                                }
                                catch (Exception ex)
                                {
                                    _logger.Error(ex, "LanririxOrbitDataReader.GetUsedDataAccordingToItsAvailability raw waveforms buffer managing failed for device {0}", Device.Name);
                                }
                            }
                        }
                    }
                }
            }
            return extractedOrbitData;
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Creates a filtered orbit dataItem based on provided configuration and x and y measurement vectors.
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="xExtractedData"></param>
        /// <param name="yExtractedData"></param>
        /// <param name="timestamp"></param>
        /// <returns>The new filtered orbit dataItem.</returns>
        private XmcFilteredOrbitDataItem CreateFilteredOrbit(XmcFilteredOrbitDataEntity entity, XmcDataItem xExtractedData, XmcDataItem yExtractedData, DateTime timestamp)
        {
            float xAmplitude, xPhase, yAmplitude, yPhase;

            if (xExtractedData is XmcPhasorDataItem)
            {
                var xValue = ((XmcPhasorDataItem)xExtractedData).Value;
                xAmplitude = xValue.Amplitude;
                xPhase = xValue.Phase;
            }
            else if (xExtractedData is XmcVectorDataItem)
            {
                var xValue = ((XmcVectorDataItem)xExtractedData).Value;
                xAmplitude = xValue.Amplitude;
                xPhase = xValue.Phase;
            }
            else
            {
                throw new NotSupportedException("The filtered orbit entity " + entity.Name + " has unsupported dataItem type for X dataItem: " + xExtractedData.GetType().FullName + ". Item implementation is not consistent with Orbit representation.");
            }

            if (yExtractedData is XmcPhasorDataItem)
            {
                var yValue = ((XmcPhasorDataItem)yExtractedData).Value;
                yAmplitude = yValue.Amplitude;
                yPhase = yValue.Phase;
            }
            else if (yExtractedData is XmcVectorDataItem)
            {
                var yValue = ((XmcVectorDataItem)yExtractedData).Value;
                yAmplitude = yValue.Amplitude;
                yPhase = yValue.Phase;
            }
            else
            {
                throw new NotSupportedException("The filtered orbit entity " + entity.Name + " has unsupported dataItem type for Y dataItem: " + yExtractedData.GetType().FullName + ". Item implementation is not consistent with Orbit representation.");
            }

            // Speed is taken from the X item only; the Y item's speed is ignored.
            float? speed = xExtractedData.IsSpeedAvailable ? xExtractedData.Speed : null;

            // The orbit has a measurement only when both axes do, and it keeps the flags of both
            // axes. As an example, X flags 0b01 and Y flags 0b10 give 0b11.
            return new XmcFilteredOrbitDataItem(entity, timestamp, xExtractedData.HasMeasurement & yExtractedData.HasMeasurement, xAmplitude, xPhase, yAmplitude, yPhase, speed, xExtractedData.Flags | yExtractedData.Flags);
        }
        #endregion
    }
}
