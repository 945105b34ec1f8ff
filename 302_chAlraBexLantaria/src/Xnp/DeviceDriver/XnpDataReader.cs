/*
 * Reads time-stamped device data channel by channel and hands each sample on only once. After
 * TryInitialize, the next read seeds every configured channel's last device timestamp with the
 * current time converted to device time, so older history is skipped. Nothing is seeded until the
 * clock converter has retrieved the device time. Each read asks the subclass what is available
 * after the earliest per-channel timestamp, keeps samples whose server time falls on the channel's
 * rate, fetches them through GetData and advances that channel's timestamps. ComputeNewDataRate
 * sets the reader's rate to the greatest common divisor of the rates of the used controllers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public abstract class XnpDataReader : XnpReader<IDataEntityController>, IXnpDataReader
    {
        /// <summary>
        /// Delay passed to SetNextUpdateTimeAccordingToDataRate after the rate is recomputed and
        /// whenever a read finds no data.
        /// </summary>
        private static readonly TimeSpan _updateTimeDelay = TimeSpan.FromMilliseconds(200);

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XnpDataReader));

        /// <summary>
        /// Newest device timestamp already delivered per channel; only samples strictly after it
        /// are selected.
        /// </summary>
        private readonly Dictionary<byte, XnpDateTime> _lastDataDeviceTimestampByChannel = new Dictionary<byte, XnpDateTime>();

        /// <summary>
        /// Newest server timestamp already delivered per channel, starting at DateTime.MinValue so
        /// the first aligned sample passes the server-time filter.
        /// </summary>
        private readonly Dictionary<byte, DateTime> _lastDataServerTimestampByChannel = new Dictionary<byte, DateTime>();

        /// <summary>
        /// Cleared by TryInitialize so the next read reseeds both dictionaries.
        /// </summary>
        private bool _initialized;

        private TimeSpan _currentDataRate;

        public abstract DataClassId DataClassId { get; }

        protected XnpDataReader(IDevice device, TimeSpan dataRate)
            : base(device, dataRate)
        {
        }

        public IEnumerable<ILantariaDataItem> GetUsedData()
        {
            return GetUsedDataAccordingToItsAvailability();
        }

        /// <summary>
        /// Returns an empty list when the clock is not yet known, the rate is zero, no channel is
        /// configured or nothing new is selected; the last case also sets UpdateTime or
        /// reschedules.
        /// </summary>
        public virtual IEnumerable<ILantariaDataItem> GetUsedDataAccordingToItsAvailability()
        {
            var data = new List<ILantariaDataItem>();

            if (!_initialized)
            {
                _lastDataDeviceTimestampByChannel.Clear();
                _lastDataServerTimestampByChannel.Clear();
                // Returns before _initialized is set, so the seeding is tried again on the next
                // call.
                if (!DataTimestampSetter.ClockConverter.TimeSuccessfullyRetrieved)
                {
                    return data;
                }

                var initialDeviceTimestamp = new XnpDateTime(DataTimestampSetter.ClockConverter.ConvertToDevice(LantariaEnvironment.Instance.Now));
                foreach (var channel in GetChannelsAccordingToConfiguration(true))
                {
                    _lastDataDeviceTimestampByChannel.Add(channel, initialDeviceTimestamp);
                    if (!_lastDataServerTimestampByChannel.ContainsKey(channel))
                    {
                        _lastDataServerTimestampByChannel.Add(channel, DateTime.MinValue);
                    }
                }

                _initialized = true;
            }

            _currentDataRate = DataRate;

            if (_currentDataRate > TimeSpan.Zero)
            {
                var newestChannelTimestamp = XnpDateTime.MaxValue;
                // Seeding used the channel list from GetChannelsAccordingToConfiguration(true).
                // Every channel returned here must also have been seeded, or the dictionary
                // indexer throws KeyNotFoundException.
                foreach (var channel in GetChannelsAccordingToConfiguration(false))
                {
                    // The loop keeps the earliest timestamp among the channels. Availability is
                    // then requested from the point the most-lagging channel needs, and the value
                    // stays MaxValue (skipping the read) when there are no channels.
                    if (_lastDataDeviceTimestampByChannel[channel] < newestChannelTimestamp)
                    {
                        newestChannelTimestamp = _lastDataDeviceTimestampByChannel[channel];
                    }
                }

                if (newestChannelTimestamp != XnpDateTime.MaxValue)
                {
                    _logger.Debug($"{Device.Name} - {Name}: Read data");
                    var now = LantariaEnvironment.Instance.Now;
                    var deviceToServerConversionOffset = DataTimestampSetter.ClockConverter.GetConversionOffset();

                    // One millisecond is added so the sample already delivered at the earliest
                    // timestamp is not requested again.
                    var availableData =
                        GetDataAvailabilityAccordingToConfiguration(false, newestChannelTimestamp.AddMilliseconds(1), XnpDateTime.MaxValue);

                    if (_logger.DebugEnabled)
                    {
                        if (availableData.Any() && availableData.First().Item1.Timestamps.Any())
                        {
                            _logger.Debug(
                                $"{Device.Name} - {Name}: {availableData.Sum(d => d.Item1.Timestamps.Count())} data available on [{string.Join(", ", availableData.First().Item1.Timestamps.Select(d => d.Time.ToString("HH:mm:ss.fff")).ToArray())}");
                        }
                        else
                        {
                            _logger.Debug($"{Device.Name} - {Name}: No data available");
                        }
                    }

                    if (availableData.Any())
                    {
                        // The earliest of each channel's last available timestamp is a time every
                        // channel has reached. Samples are read only up to that time.
                        var mostRecentTimestamp = availableData
                            .Select(a => a.Item1.Timestamps.Last())
                            .Min().Time;

                        var maxDateTime = DeviceClockConverter.ConvertFromDevice(mostRecentTimestamp, deviceToServerConversionOffset);

                        var alignedEndTime = maxDateTime.GetNextAlignedOn(_currentDataRate);

                        // Lag between server now and the newest common data time. For example,
                        // data at 10:00:02.300 read at 10:00:02.500 adds 200 ms to the aligned end
                        // time.
                        var timeOffset = now - maxDateTime;

                        _logger.Debug($"{Device.Name} - {Name}: Adjusting update time to [{maxDateTime.ToString("HH:mm:ss.fff")}");

                        UpdateTime = alignedEndTime + timeOffset;

                        foreach (var dataAvailability in availableData)
                        {
                            var updateRateInTicks = GetCurrentDataRate(dataAvailability.Item1.ChannelId).Ticks;

                            // updateRate = 0 means no data rate, not high-speed data
                            if (updateRateInTicks <= 0)
                            {
                                continue;
                            }

                            var availableDataWithServerTimestamp = dataAvailability.Item1.Timestamps.Select(e => (e, DeviceClockConverter.ConvertFromDevice(e.Time, deviceToServerConversionOffset)));
                            if (_logger.DebugEnabled)
                            {
                                _logger.Debug(
                                    $"{Device.Name} - {Name}: Data availability with server timestamp {string.Join(", ", availableDataWithServerTimestamp.Select(e => e.Item2.ToString("HH:mm:ss.ffffff")).ToArray())}");
                            }

                            // A sample must be newer on both clocks, no later than the common
                            // time, and its server time must fall exactly on the rate. With a 500
                            // ms rate, server times .250, .500, .750 and 1.000 keep only .500 and
                            // 1.000, because only they are multiples of 5,000,000 ticks.
                            var selectedData = availableDataWithServerTimestamp.Where(e =>
                                e.Item1 > _lastDataDeviceTimestampByChannel[dataAvailability.Item1.ChannelId] &&
                                e.Item1.Time <= mostRecentTimestamp &&
                                e.Item2 > _lastDataServerTimestampByChannel[dataAvailability.Item1.ChannelId] &&
                                e.Item2.Ticks % updateRateInTicks == 0).Select(e => e.Item1);

                            var availability = new DataAvailability(selectedData, dataAvailability.Item1.ChannelId);

                            var newData = GetData(false, deviceToServerConversionOffset, availability);

                            if (newData.Any())
                            {
                                if (_logger.DebugEnabled)
                                {
                                    _logger.Debug(
                                        $"{Device.Name} - {Name}: {newData.Count()} data received: [{string.Join(", ", newData.Select(d => DeviceClockConverter.ConvertFromDevice(d.Item1.Time, deviceToServerConversionOffset).ToString("HH:mm:ss.ffffff")).ToArray())}");
                                }

                                data.AddRange(newData.Select(i => i.Item2));

                                // Both per-channel markers advance to the newest delivered sample
                                // so the next read skips it.
                                _lastDataDeviceTimestampByChannel[dataAvailability.Item1.ChannelId] = newData.Max(t => t.Item1);
                                _lastDataServerTimestampByChannel[dataAvailability.Item1.ChannelId] = newData.Select(i => i.Item2.TimeStamp).Max();
                            }
                            else
                            {
                                _logger.Debug($"{Device.Name} - {Name}: No data received");
                            }
                        }
                    }
                    else
                    {
                        _logger.Debug($"{Device.Name} - {Name}: No data available");
                        // Nothing available yet, so the next attempt is rescheduled after the 200
                        // ms delay.
                        SetNextUpdateTimeAccordingToDataRate(_updateTimeDelay);
                    }
                }
            }

            return data;
        }

        public abstract IEnumerable<byte> GetChannelsAccordingToConfiguration(bool allData);

        public abstract IEnumerable<Tuple<XnpDateTime, ILantariaDataItem>> GetData(bool allData, TimeSpan deviceToServerConversionOffset, params DataAvailability[] dataAvailability);

        public abstract IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(XnpDateTime from, XnpDateTime to, IEnumerable<byte> channels);

        public abstract IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailabilityAccordingToConfiguration(bool allData, XnpDateTime from, XnpDateTime to);

        public override XnpReaderType ReaderType => XnpReaderType.DataReader;

        public override bool TryInitialize(IXnpSocket socket, DateTime startTime, XnpDataTimestampSetter dataTimestampSetter)
        {
            // Forces the next read to reseed the timestamps; true is returned whatever the base
            // call does.
            _initialized = false;
            base.TryInitialize(socket, startTime, dataTimestampSetter);
            return true;
        }

        protected override void ComputeNewDataRate()
        {
            TimeSpan[] usedDataRates;
            lock (AvailableEntityControllersLock)
            {
                // The used rates are copied to an array under the lock, so the divisor is computed
                // after the lock is released.
                usedDataRates = AvailableEntityControllers.Where(e => e.IsUsed).Select(XnpDeviceDriver.GetDriverSupportedUpdateRate).ToArray();
            }

            if (usedDataRates.Any())
            {
                // The common rate is a divisor of every used rate, so each controller's samples
                // land on reader ticks; for example, 200 ms and 500 ms give 100 ms.
                DataRate = ComputeGreatestCommonDataRate(usedDataRates);
                SetNextUpdateTimeAccordingToDataRate(_updateTimeDelay);

                this.IsUsed = true;
            }
            else
            {
                // With no used controllers the rate is zero, and the availability-based read
                // returns nothing.
                DataRate = TimeSpan.Zero;

                this.IsUsed = false;
            }

            _logger.Debug($"{Device.Name}: DataRate = [{DataRate}] for [{Name}]");
        }

        private static TimeSpan ComputeGreatestCommonDataRate(IEnumerable<TimeSpan> inputTimestamps)
        {
            var timestamps = inputTimestamps.ToArray();
            // First() throws on an empty sequence; ComputeNewDataRate calls this only after
            // checking Any.
            var result = timestamps.First().Ticks;

            for (var index = 0; index < timestamps.Length - 1; index++)
            {
                result = ComputeGreatestCommonDivider(result, timestamps.ElementAt(index + 1).Ticks);
            }

            return TimeSpan.FromTicks(result);
        }

        private static long ComputeGreatestCommonDivider(long a, long b)
        {
            // Euclid's algorithm: 5,000,000 and 2,000,000 ticks leave remainder 1,000,000, then 0,
            // giving 1,000,000 ticks (100 ms).
            while (b != 0)
            {
                var remainder = a % b;
                a = b;
                b = remainder;
            }

            return a;
        }
    }
}
