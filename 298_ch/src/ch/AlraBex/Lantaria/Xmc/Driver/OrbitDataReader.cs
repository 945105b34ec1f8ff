using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Configuration.Xmc.V2;
using ch.AlraBex.Lantaria.Data.Xmc;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xmc.Driver;

internal class OrbitDataReader : DataReader
{
    /// <summary>
    /// As in device configuration, it won't be the same number but its referenced hardware.
    /// </summary>
    private readonly Dictionary<byte, XmcWaveformDataEntity> m_channelsEntities = new();

    private readonly IDevice m_device;

    /// <summary>
    /// Last timestamps known by each <see cref="XmcOrbitDataEntity"/>.
    /// </summary>
    /// <remarks>
    /// Used to get only the data that seems to be the more recent according to <see cref="OrbitDataReader.m_timestampsGotByChannel"/>.
    /// As each series of data in a channel do not start or end at the same time, we should not try
    /// to get the last common timestamp on the channels, but on the entites directly.
    /// </remarks>
    private readonly Dictionary<XmcOrbitDataEntity, DateTime> m_lastTimestampsGotByEntity = new();
    private readonly List<Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>> m_orbitsDataControllers = new();

    private readonly Dictionary<byte, IEnumerable<Tuple<DateTime, XmcDataItem>>> m_dataGotByChannel = new();
    /// <summary>
    /// Timestamps got by channels
    /// </summary>
    /// <remarks>
    /// This is a cache.
    /// </remarks>
    private readonly Dictionary<byte, IEnumerable<DateTime>> m_timestampsGotByChannel = new();

    private readonly WaveformDataReader m_waveformDataReader;

    /// <inheritdoc />
    public override string Name => Xmc16DataClassId.Orbit.ToString();


    public override IEnumerable<IDataEntityController> AvailableEntityControllers => m_orbitsDataControllers.Select(e => e.Item1);

    public override Xmc16DataClassId DataClassId => Xmc16DataClassId.Orbit;

    private static readonly Logger _logger = LoggerProvider.GetLogger(StringConstants.GetStringConstant(-17006));

    public OrbitDataReader(WaveformDataReader waveformDataReader, IDevice device, TimeSpan dataRate,
        IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
        : base(device, dataRate)
    {
        m_waveformDataReader = waveformDataReader;
        m_device = device;
        // Channel timestamp caches are pre-created for channel ids 0 to 15, so lookups in
        // GetUsedData do not need a presence check for those ids.
        for (byte i = 0; i < 16; i++) m_timestampsGotByChannel.Add(i, new List<DateTime>());
        // Only active orbits in OrbitEnabled mode get a controller. An orbit whose controller
        // cannot be resolved is logged and left out of every later lookup.
        foreach (var xmcOrbitDataEntity in m_device
            .GetEntities<XmcOrbitDataEntity>()
            .Where(p => p.Value.IsActive && p.Value.MeasurementMode == XmcMeasurementMode.Principal)
            .Select(p => p.Value))
            if (dataProviderEntityControllersProvider.TryGetEntityController(xmcOrbitDataEntity.Identifier, out var entityController))
            {
                var referenceChannelInX =
                    DeviceReference.GetReferenceOnDevice(xmcOrbitDataEntity.XWaveform);
                var referenceChannelInY =
                    DeviceReference.GetReferenceOnDevice(xmcOrbitDataEntity.YWaveform);
                var channelIdInX = DeviceReference.ExtractChannelId(referenceChannelInX);
                var channelIdInY = DeviceReference.ExtractChannelId(referenceChannelInY);
                // A channel keeps the first waveform entity registered for it. A later orbit that
                // references the same channel through a different entity does not replace it.
                if (!m_channelsEntities.ContainsKey(channelIdInX)) m_channelsEntities.Add(channelIdInX, xmcOrbitDataEntity.XWaveform);
                if (!m_channelsEntities.ContainsKey(channelIdInY)) m_channelsEntities.Add(channelIdInY, xmcOrbitDataEntity.YWaveform);
                m_orbitsDataControllers.Add(
                    new Tuple<IDataProviderDataEntityController, Tuple<byte, byte>>(entityController,
                        new Tuple<byte, byte>(channelIdInX, channelIdInY)));
                // Each orbit starts with a MinValue watermark so its first incremental read takes
                // every buffered waveform.
                m_lastTimestampsGotByEntity.Add(xmcOrbitDataEntity, DateTime.MinValue);
            }
            else
            {
                _logger.Error(StringConstants.GetStringConstant(-17049) + xmcOrbitDataEntity.Name);
            }

        InitializeEntityControllerEvents();
    }


    /// <summary>
    /// Get channels used by <paramref name="allData"/> or used by the <see cref="IDataEntityController"/>.
    /// </summary>
    /// <param name="allData">True: available channels, False: Only use channels</param>
    /// <returns>All used channels</returns>
    protected override IEnumerable<byte> GetUsedChannels(bool allData)
    {
        var result = new List<byte>();
        if (allData)
        {
            // Returns every channel referenced by a configured orbit, whether or not its
            // controller is used.
            return m_channelsEntities.Keys;
        }

        // For each orbit channel found in the controllers
        foreach (var channels in m_orbitsDataControllers.Where(e => e.Item1.IsUsed)
                     .Select(e => e.Item2))
        {
            result.Add(channels.Item1);
            result.Add(channels.Item2);
        }

        // X and Y channels shared by several orbits are listed once.
        return result.Distinct();
    }

    /// <summary>
    /// Get the timestamps and the associated data available in the channel provided.
    /// </summary>
    /// <param name="from">Timestamp from</param>
    /// <param name="to">Timestamp to</param>
    /// <param name="channels">Channels to find data about</param>
    /// <returns>Per channel, data items found</returns>
    /// <remarks>
    /// Only the same timestamp in 2 different channels
    /// </remarks>
    protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>>
        GetDataAvailabilityOnGivenChannels(DateTime from, DateTime to, IEnumerable<byte> channels)
    {
        var result = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
        if (channels.Any())
        {
            // Get all waveform entities
            var waveformDataEntities = new List<XmcWaveformDataEntity>();

            // Every requested channel must belong to a configured orbit waveform, otherwise the
            // dictionary lookup throws.
            foreach (var channelId in channels)
                waveformDataEntities.Add(m_channelsEntities[channelId]);

            // Get all data available for all given entities
            var xmcOrbitDataEntities = new List<XmcOrbitDataEntity>();
            foreach (var orbitEntity in m_orbitsDataControllers.Select(e => e.Item1.Entity).Cast<XmcOrbitDataEntity>())
                // "channels" can describe at least an X or a Y to end up describing an orbit.
                if (waveformDataEntities.Contains(orbitEntity.XWaveform) && waveformDataEntities.Contains(orbitEntity.YWaveform))
                    xmcOrbitDataEntities.Add(orbitEntity);

            var waveformDataAvailable =
                m_waveformDataReader.GetDataAvailability(from, to, channels);
            var dataAvailabilityPerEntity = new Dictionary<IDataEntity, IEnumerable<DateTime>>();
            // Each channel must report exactly one availability block. Anything else throws
            // instead of picking one, because a channel maps to a single waveform entity.
            foreach (var dataAvailabilityPerChannel in waveformDataAvailable)
                if (dataAvailabilityPerChannel.Item2.Count() == 1)
                    dataAvailabilityPerEntity.Add(
                        m_channelsEntities[dataAvailabilityPerChannel.Item1
                            .ChannelId], dataAvailabilityPerChannel.Item1
                            .Timestamps);
                else
                    throw new InvalidOperationException();

            var timestampsToAdd = new List<DateTime>();
            // Get only the orbits for which the entities are in the function parameter
            foreach (var referencedOrbitsInDataEntities in xmcOrbitDataEntities)
                if (dataAvailabilityPerEntity.ContainsKey(referencedOrbitsInDataEntities.XWaveform) &&
                    dataAvailabilityPerEntity.ContainsKey(referencedOrbitsInDataEntities.YWaveform))
                {
                    timestampsToAdd.Clear();
                    foreach (var dateInX in dataAvailabilityPerEntity[referencedOrbitsInDataEntities.XWaveform])
                        if (dataAvailabilityPerEntity[referencedOrbitsInDataEntities.YWaveform]
                            .Contains(dateInX)) timestampsToAdd.Add(dateInX);

                    // Orbits with no common timestamp are left out of the result rather than
                    // reported with empty availability.
                    if (timestampsToAdd.Any())
                        result.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(
                            new DataAvailability(timestampsToAdd, 0),
                            new List<IDataEntity> { referencedOrbitsInDataEntities }));
                    // Finally keep the orbit only if both entities have data for the given timestamps.
                }

            return result;
        }

        return result;
    }

    /// <summary>
    /// Get the timestamps and the associated data available in the channels wich are used by the controllers.
    /// </summary>
    /// <param name="allData">True: All data, False: Considering only the ones used by the controllers in the <see cref="OrbitDataReader" /></param>
    /// <param name="from">Timestamp from</param>
    /// <param name="to">Timestamp to</param>
    /// <returns>Data availability</returns>
    protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>>
        GetDataAvailabilityAccordingToUsedControllers(bool allData, DateTime from, DateTime to)
    {
        // Keys are already unique, so Distinct only matches the shape of the used-channel branch
        // below.
        if (allData) return GetDataAvailability(from, to, m_channelsEntities.Keys.Distinct());

        var result = new List<byte>();
        // For each orbit channel found in the controllers
        foreach (var channels in m_orbitsDataControllers.Where(e => e.Item1.IsUsed).Select(e => e.Item2))
        {
            result.Add(channels.Item1);
            result.Add(channels.Item2);
        }

        return GetDataAvailability(from, to, result.Distinct());
    }

    /// <see cref="DataReader.GetUsedData"/>
    protected override IEnumerable<Tuple<DateTime, XmcDataItem>> GetUsedData(bool allData,
        TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning,
        params DataAvailability[] dataAvailability)
    {
        // Exactly two availabilities are expected: index 0 is the X channel and index 1 is the Y
        // channel.
        if (dataAvailability.Length != 2)
            throw new ArgumentException(StringConstants.GetStringConstant(-17147),
                StringConstants.GetStringConstant(-17297));

        var xDataAvailability =
            new DataAvailability(
                dataAvailability[0].Timestamps.Where(e => e.Ticks % DataRate.Ticks == 0).Distinct(),
                dataAvailability[0].ChannelId);
        var yDataAvailability =
            new DataAvailability(
                dataAvailability[1].Timestamps.Where(e => e.Ticks % DataRate.Ticks == 0).Distinct(),
                dataAvailability[1].ChannelId);
        // Only timestamps that fall exactly on a multiple of DataRate are kept, and duplicates are
        // dropped. Every kept X timestamp must also be a kept Y timestamp, or the pair is
        // rejected. Example: with a 1 s rate, 10:00:00.5 is dropped from both sides before this
        // check.
        if (xDataAvailability.Timestamps.Intersect(yDataAvailability.Timestamps).Count() !=
            xDataAvailability.Timestamps.Count())
            throw new ArgumentException(StringConstants.GetStringConstant(-17252),
                StringConstants.GetStringConstant(-17297));

        IEnumerable<Tuple<DateTime, XmcDataItem>> xData = null;
        var items = new List<Tuple<DateTime, XmcDataItem>>();
        // The cached series for the channel is reused only when it already holds every requested
        // timestamp. Otherwise the whole channel is read again and the cache for that channel is
        // replaced, not merged.
        if (m_dataGotByChannel.ContainsKey(xDataAvailability.ChannelId) &&
            m_timestampsGotByChannel[xDataAvailability.ChannelId].Intersect(xDataAvailability.Timestamps)
                .Count() == xDataAvailability.Timestamps.Count())
        {
            xData = m_dataGotByChannel[xDataAvailability.ChannelId];
        }
        else
        {
            try
            {
                xData = m_waveformDataReader.GetData(true, deviceToServerConversionOffset,
                    logDriverMissedDataInWarning, xDataAvailability);
                // The cache keeps a lazy projection of xData, so it is evaluated again each time
                // it is read.
                m_timestampsGotByChannel[xDataAvailability.ChannelId] = xData.Select(e => e.Item1);
                m_dataGotByChannel[xDataAvailability.ChannelId] = xData;
            }
            catch (Exception e)
            {
                _logger.Error(e,
                    StringConstants.GetStringConstant(-17881),
                    m_device.Name);
            }
        }

        IEnumerable<Tuple<DateTime, XmcDataItem>> yData = null;
        if (m_dataGotByChannel.ContainsKey(yDataAvailability.ChannelId) &&
            m_timestampsGotByChannel[yDataAvailability.ChannelId].Intersect(yDataAvailability.Timestamps).Count() == yDataAvailability.Timestamps.Count())
        {
            yData = m_dataGotByChannel[yDataAvailability.ChannelId];
        }
        else
        {
            try
            {
                yData = m_waveformDataReader.GetData(true, deviceToServerConversionOffset,
                    logDriverMissedDataInWarning, yDataAvailability);
                if (yData != null)
                {
                    m_timestampsGotByChannel[yDataAvailability.ChannelId] = yData.Select(e => e.Item1);
                    m_dataGotByChannel[yDataAvailability.ChannelId] = yData;
                }
            }
            catch (Exception e)
            {
                _logger.Error(e,
                    StringConstants.GetStringConstant(-17800),
                    m_device.Name);
            }
        }

        // If either read failed or returned null, no orbit items are produced for this pair and
        // the method returns an empty list, not an exception.
        if (xData != null && yData != null)
        {
            IEnumerable<XmcOrbitDataEntity> orbitEntities;
            // In this process, the XValues/YValues properties will get only the necessary data from the waveform buffer.
            if (allData)
                orbitEntities = from processedOrbit in m_orbitsDataControllers.Select(e => e.Item1.Entity)
                    .Cast<XmcOrbitDataEntity>()
                    where processedOrbit.XWaveform == m_channelsEntities[xDataAvailability.ChannelId] &&
                          processedOrbit.YWaveform == m_channelsEntities[yDataAvailability.ChannelId]
                    select processedOrbit;
            else
                orbitEntities = from processedOrbit in m_orbitsDataControllers.Where(e => e.Item1.IsUsed)
                        .Select(e => e.Item1.Entity)
                        .Cast<XmcOrbitDataEntity>()
                    where processedOrbit.XWaveform == m_channelsEntities[xDataAvailability.ChannelId] &&
                          processedOrbit.YWaveform == m_channelsEntities[yDataAvailability.ChannelId]
                    select processedOrbit;


            foreach (var waveformInX in xData)
            {
                // X and Y waveforms are paired only on exactly equal timestamps. An X waveform
                // with no Y partner at the same instant is skipped silently. The scan of yData
                // makes pairing quadratic in the number of waveforms.
                var waveformInY = yData.FirstOrDefault(w => w.Item1 == waveformInX.Item1);
                if (waveformInY != null)
                    foreach (var orbitDataEntity in orbitEntities)
                        try
                        {
                            // One item is built per matching orbit entity, so two orbits sharing
                            // the same X/Y channels each get their own item for the same
                            // timestamp.
                            items.Add(new Tuple<DateTime, XmcDataItem>(waveformInX.Item1,
                                new XmcOrbitDataItem(orbitDataEntity, waveformInX.Item2.TimeStamp, (XmcWaveformDataItem)waveformInX.Item2,
                                    (XmcWaveformDataItem)waveformInY.Item2)));
                        }
                        catch (ArgumentException e)
                        {
                            _logger.Warning(e,
                                StringConstants.GetStringConstant(-17373),
                                m_device.Name,
                                orbitDataEntity.Name,
                                orbitDataEntity.XWaveform.Name, orbitDataEntity.YWaveform.Name);
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e,
                                StringConstants.GetStringConstant(-17373),
                                m_device.Name,
                                orbitDataEntity.Name,
                                orbitDataEntity.XWaveform.Name, orbitDataEntity.YWaveform.Name);
                        }
            }
        }

        return items;
    }


    /// <summary>
    /// Get only the newest orbits from <see cref="WaveformDataReader"/> waveform buffer.
    /// </summary>
    /// <returns>Orbits</returns>
    /// <remarks>
    /// They are orbits that are not in common with other controllers's orbit entities.
    /// </remarks>
    protected override IEnumerable<XmcDataItem> GetUsedDataAccordingToItsAvailability()
    {
        // Only orbit creation are needed here
        var result = new List<XmcDataItem>();
        foreach (var orbitEntity in
                 m_orbitsDataControllers.Where(e => e.Item1.IsUsed).Select(e => e.Item1))
        {
            var orbitDataEntity = (XmcOrbitDataEntity)orbitEntity.Entity;

            // Find the waveforms available that have not been taken in account in previous calls.
            if (m_waveformDataReader.WaveformsBuffers.ContainsKey(orbitDataEntity.XWaveform.Identifier) && m_waveformDataReader.WaveformsBuffers.ContainsKey(orbitDataEntity.YWaveform.Identifier))
            {
                // Only X waveforms newer than the last timestamp already turned into an orbit for
                // this entity are considered. The first call starts from DateTime.MinValue, so the
                // whole buffer is taken.
                var newAvailableWaveform = m_waveformDataReader.WaveformsBuffers[orbitDataEntity.XWaveform.Identifier].Where(w => w.Item1 > m_lastTimestampsGotByEntity[orbitDataEntity]);
                foreach (var waveformInX in newAvailableWaveform)
                {
                    var waveformInY = m_waveformDataReader.WaveformsBuffers[orbitDataEntity.YWaveform.Identifier].FirstOrDefault(w => w.Item1 == waveformInX.Item1);
                    // An X waveform without a Y waveform at the same timestamp does not move the
                    // watermark. If a later X waveform pairs, that earlier one is never retried.
                    if (waveformInY != null)
                        try
                        {
                            result.Add(new XmcOrbitDataItem(orbitDataEntity, waveformInX.Item2.TimeStamp,
                                waveformInX.Item2, waveformInY.Item2));
                            _logger.Trace(StringConstants.GetStringConstant(-17249),
                                m_device.Name,
                                orbitDataEntity.Name, orbitDataEntity.XWaveform.Name,
                                orbitDataEntity.YWaveform.Name,
                                waveformInX.Item2.TimeStamp);
                            // The watermark moves only after an item is built. A failed pair is
                            // retried on the next call. A later success in the same pass moves the
                            // watermark past it, and then the failed pair is skipped for good.
                            m_lastTimestampsGotByEntity[orbitDataEntity] = waveformInX.Item1;
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e, StringConstants.GetStringConstant(-17230),
                                m_device.Name,
                                orbitDataEntity.Name, orbitDataEntity.XWaveform.Name,
                                orbitDataEntity.YWaveform.Name);
                        }
                }
            }
        }

        return result;
    }
}
