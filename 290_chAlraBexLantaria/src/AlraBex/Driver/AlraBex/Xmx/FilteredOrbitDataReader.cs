/*
 * Turns pairs of X and Y samples, read through an extracted-data reader, into filtered-orbit items
 * by matching the two samples on equal timestamps. The constructor keeps only active,
 * principal-mode filtered-orbit entities that have a controller, and gives each a last-read
 * timestamp. Availability requests go to the extracted reader for channel 0 only, and an entity is
 * reported only when both of its vectors are available. GetUsedData pairs samples from one given
 * availability, while GetUsedDataAccordingToItsAvailability scans the shared buffers under a read
 * lock and moves the per-entity timestamps forward. Both paths build their items through
 * CreateFilteredOrbit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace AlraBex.Driver.AlraBex.Xmx;

class FilteredOrbitDataReader : DataReader
{
    #region fields
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(FilteredOrbitDataReader));
    /// <summary>
    /// Supplies every X and Y sample this reader pairs, both through GetData and through its
    /// ExtractedDataBuffers, which are read under its read lock.
    /// </summary>
    private readonly ExtractedDataReader _extractedDataReader;
    /// <summary>
    /// Holds only the entities accepted by the constructor, so no other filtered orbit can ever
    /// appear in availability or data results.
    /// </summary>
    private readonly List<IDataProviderDataEntityController> _filteredOrbitsEntityControllers = new List<IDataProviderDataEntityController>();
    /// <summary>
    /// Last timestamp already turned into an orbit, per entity, used only by the buffer-scanning
    /// path. It starts at DateTime.MinValue, so the first scan accepts every buffered sample.
    /// </summary>
    private readonly Dictionary<XmxFilteredOrbitDataEntity, DateTime> _lastTimestampsGotByEntity = new Dictionary<XmxFilteredOrbitDataEntity, DateTime>();
    #endregion

    #region properties
    /// <inheritdoc />
    public override string Name => "FilteredOrbit";
    /// <inheritdoc />
    public override IEnumerable<IDataEntityController> AvailableEntityControllers => _filteredOrbitsEntityControllers;
    /// <inheritdoc />
    public override Xmc16DataClassId DataClassId => Xmc16DataClassId.FilteredOrbit;
    #endregion
    #region constructor
    /// <summary>
    /// An entity counts only if it is active and in Principal mode. One without a controller is
    /// logged and left out of both the list and the timestamp map.
    /// </summary>
    public FilteredOrbitDataReader(ExtractedDataReader extractedDataReader, IDevice device, TimeSpan dataRate, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider) : base(device, dataRate)
    {
        _extractedDataReader = extractedDataReader;
        foreach (var entity in Device.GetEntities<XmxFilteredOrbitDataEntity>().Where(p => p.Value.IsActive && p.Value.MeasurementMode == XmxMeasurementMode.Principal).Select(p => p.Value))
        {
            if (dataProviderEntityControllersProvider.TryGetEntityController(entity.Identifier, out var entityController))
            {
                _filteredOrbitsEntityControllers.Add(entityController);
                _lastTimestampsGotByEntity.Add(entity, DateTime.MinValue);
            }
            else
            {
                _logger.Error("Entity controller not found for Filtered Orbit " + entity.Name);
            }
        }
        // Runs once the controller list is complete.
        InitializeEntityControllerEvents();
    }
    #endregion

    #region methods
    /// <inheritdoc />
    protected override IEnumerable<byte> GetUsedChannels(bool allData)
    {
        // The reader claims no physical channel of its own, because its data is derived from
        // extracted X and Y samples.
        return Xmc16ChannelIdFactory.NoChannel;
    }

    /// <inheritdoc />
    protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
    {
        var dataAvailabilities = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
        // Any request other than exactly one channel with id 0 returns an empty list rather than
        // an error.
        if (channels.Count() == 1 && channels.First() == 0)
        {

            // SingleOrDefault gives null when the extracted reader reports nothing, and the result
            // stays empty. It throws if the reader reports more than one tuple.
            var extractedOrbitDataAvailability = _extractedDataReader.GetDataAvailability(from, to, channels).SingleOrDefault();

            if (extractedOrbitDataAvailability != null)
            {
                var availableEntities = extractedOrbitDataAvailability.Item2;
                var availability = extractedOrbitDataAvailability.Item1;

                var usedAvailableEntities = new List<IDataEntity>();
                // Walks every controller, used or not, so availability covers all accepted
                // entities.
                foreach (var filteredOrbitsEntityController in _filteredOrbitsEntityControllers.Select(e => e.Entity).Cast<XmxFilteredOrbitDataEntity>())
                {
                    // Both axes must be available. With X present but Y missing, the entity is
                    // omitted, yet the availability tuple is still added, possibly with an empty
                    // entity list.
                    if (availableEntities.Contains(filteredOrbitsEntityController.XVector) &&
                        availableEntities.Contains(filteredOrbitsEntityController.YVector))
                    {
                        usedAvailableEntities.Add(filteredOrbitsEntityController);
                    }
                }

                dataAvailabilities.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(availability, usedAvailableEntities));
            }
        }
        return dataAvailabilities;
    }

    /// <inheritdoc />
    protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
    {
        // When no controller is in use, the extracted reader is not queried at all.
        if(!_filteredOrbitsEntityControllers.Any(e => e.IsUsed))
        {
            IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> dataAvailabilities = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
            return dataAvailabilities;
        }
        // Passes the same NoChannel set that GetUsedChannels reports.
        return GetDataAvailability(from, to, Xmc16ChannelIdFactory.NoChannel);
    }

    /// <inheritdoc />
    protected override IEnumerable<Tuple<DateTime, XmxDataItem>> GetUsedData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability)
    {
        // Only one availability, on channel 0, is accepted, matching what
        // GetDataAvailabilityOnGivenChannels produces.
        if (dataAvailability.Length != 1)
        {
            throw new ArgumentException("Exactly one data availability is expected for reading Filtered Orbits.", nameof(dataAvailability));
        }
        if (dataAvailability[0].ChannelId != 0)
        {
            throw new ArgumentException($"Channel should be None for reading Filtered Orbits.", nameof(dataAvailability));
        }
        IEnumerable<Tuple<DateTime, XmxDataItem>> extractedData = null;

        try
        {
            // The first argument is true, so all extracted data is requested. The restriction to
            // used entities is applied below through allData.
            extractedData = _extractedDataReader.GetData(true, deviceToServerConversionOffset, logDriverMissedDataInWarning, dataAvailability);
        }
        catch (Exception e)
        {
            // The exception is logged and not rethrown, so extractedData stays null and an empty
            // list is returned.
            _logger.Error(e, "Error while extracting data for device {0}", Device.Name);
        }

        var dataItems = new List<Tuple<DateTime, XmxDataItem>>();
        if (extractedData != null)
        {
            // With allData every accepted entity is paired, otherwise only those whose controller
            // is in use.
            foreach (var filteredOrbitsEntityController in (allData ? _filteredOrbitsEntityControllers.Select(e => e.Entity as XmxFilteredOrbitDataEntity) : _filteredOrbitsEntityControllers.Where(e => e.IsUsed).Select(e => e.Entity as XmxFilteredOrbitDataEntity)))
            {
                var entity = filteredOrbitsEntityController;

                // These queries are deferred, so extractedData is scanned again for each X
                // sample's Y lookup. With 100 X and 100 Y samples that is up to 10,000
                // comparisons.
                var xPhasors = extractedData.Where(e => Equals(e.Item2.EntityIdentifier, entity.XVector.Identifier));
                var yPhasors = extractedData.Where(e => Equals(e.Item2.EntityIdentifier, entity.YVector.Identifier));

                foreach (var xExtractedData in xPhasors)
                {
                    // Pairing needs exactly equal timestamps. An X sample without a matching Y is
                    // dropped, and with duplicate Y timestamps the first one wins.
                    var co = yPhasors.FirstOrDefault(e =>
                        e.Item1 == xExtractedData.Item1);
                    if (co != null)
                    {
                        try
                        {
                            var xPhasor = xExtractedData.Item2;
                            var yPhasor = co.Item2;
                            // The orbit takes the X item's own TimeStamp, while the returned tuple
                            // keeps the X sample's Item1.
                            var filteredOrbit = CreateFilteredOrbit(entity, xPhasor, yPhasor, xPhasor.TimeStamp);

                            dataItems.Add(new Tuple<DateTime, XmxDataItem>(xExtractedData.Item1, filteredOrbit));
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex, "Error while transforming from phasors to vector of device {0}.",
                                Device.Name);
                        }
                    }
                }
            }
        }

        return dataItems;
    }
    /// <inheritdoc />
    protected override IEnumerable<XmxDataItem> GetUsedDataAccordingToItsAvailability()
    {
        var dataItems = new List<XmxDataItem>();

        foreach (var filteredOrbitDataEntity in _filteredOrbitsEntityControllers.Where(e => e.IsUsed).Select(e => (XmxFilteredOrbitDataEntity)e.Entity))
        {
            // The lock is taken per entity and released by the using block before the next entity,
            // so the buffers stay stable while being read.
            using (_extractedDataReader.GetDataAcquisitionReadLock())
            {
                // If either buffer is missing, the entity is skipped for this call and its last
                // timestamp stays the same.
                if (_extractedDataReader.ExtractedDataBuffers.ContainsKey(filteredOrbitDataEntity.XVector.Identifier) &&
                    _extractedDataReader.ExtractedDataBuffers.ContainsKey(filteredOrbitDataEntity.YVector.Identifier))
                {
                    //we only take the timestamps that are later 
                    var xData = _extractedDataReader.ExtractedDataBuffers[filteredOrbitDataEntity.XVector.Identifier]
                        .Where(e => e.Item1 > _lastTimestampsGotByEntity[filteredOrbitDataEntity]);
                    // The Where filter reads the stored timestamp lazily, so updates made inside
                    // this loop affect the remaining elements. For buffer times 10, 12, 11 with a
                    // stored value of MinValue, 10 and 12 are taken, and then 11 is skipped
                    // because it is not later than 12.
                    foreach (var xExtractedData in xData)
                    {
                        var yData = _extractedDataReader.ExtractedDataBuffers[filteredOrbitDataEntity.YVector.Identifier]
                            .FirstOrDefault(w => w.Item1 == xExtractedData.Item1);
                        // An unmatched X does not move the timestamp, so it is retried on the next
                        // call. A later matched X moves past it, however, and it is never retried
                        // again. For example, an unmatched X at 5 followed by a matched X at 6
                        // stores 6.
                        if (yData != null)
                        {
                            try
                            {
                                var xPhasor = xExtractedData.Item2;
                                var yPhasor = yData.Item2;
                                var filteredOrbit =
                                    CreateFilteredOrbit(filteredOrbitDataEntity, xPhasor, yPhasor,
                                        xPhasor.TimeStamp);


                                dataItems.Add(filteredOrbit);
                                // The timestamp is only updated after a successful conversion. A
                                // failing pair is retried on the next call unless a later pair
                                // succeeds first.
                                _lastTimestampsGotByEntity[filteredOrbitDataEntity] = xExtractedData.Item1;

                            }
                            catch (Exception ex)
                            {
                                _logger.Error(ex, "Error while transforming phasors to vector of {0}.", Device.Name);
                            }
                        }
                    }
                }
            }
        }
        return dataItems;
    }

    /// <summary>
    /// Each axis may be a phasor or a vector item, chosen independently. Both give an amplitude and
    /// a phase.
    /// </summary>
    private XmxFilteredOrbitDataItem CreateFilteredOrbit(XmxFilteredOrbitDataEntity entity, XmxDataItem xExtractedData, XmxDataItem yExtractedData, DateTime timestamp)
    {
        float xAmplitude;
        float xPhase;
        float yAmplitude;
        float yPhase;

        if (xExtractedData is XmxPhasorDataItem xPhasor)
        {
            var xPhasorValue = xPhasor.Value;
            xAmplitude = xPhasorValue.Amplitude;
            xPhase = xPhasorValue.Phase;
        }
        else if (xExtractedData is XmxVectorDataItem xVector)
        {
            var xPolarValue = xVector.Value;
            xAmplitude = xPolarValue.Amplitude;
            xPhase = xPolarValue.Phase;
        }
        else
        {
            // Any other item type throws, and both callers catch this inside their per-pair try
            // block.
            throw new NotSupportedException($"Xmx Entity ({entity.Name}) is of type {xExtractedData.GetType().FullName} which is not supported.");
        }

        if (yExtractedData is XmxPhasorDataItem yPhasor)
        {
            var yPhasorValue = yPhasor.Value;
            yAmplitude = yPhasorValue.Amplitude;
            yPhase = yPhasorValue.Phase;
        }
        else if (yExtractedData is XmxVectorDataItem yVector)
        {
            var yPolarValue = yVector.Value;
            yAmplitude = yPolarValue.Amplitude;
            yPhase = yPolarValue.Phase;
        }
        else
        {
            throw new NotSupportedException($"Xmx Entity ({entity.Name}) is of type {yExtractedData.GetType().FullName} which is not supported.");
        }
        // Speed comes from the X item only, and the Y item's speed is ignored.
        float? speed = xExtractedData.IsSpeedAvailable ? xExtractedData.Speed : null;

        // A measurement is present only when both items have one, and the flags from both axes are
        // combined with a bitwise OR.
        return new XmxFilteredOrbitDataItem(entity, timestamp, xExtractedData.HasMeasurement & yExtractedData.HasMeasurement, xAmplitude,
            xPhase, yAmplitude, yPhase, speed, xExtractedData.Flags | yExtractedData.Flags);
    }
    #endregion
}
