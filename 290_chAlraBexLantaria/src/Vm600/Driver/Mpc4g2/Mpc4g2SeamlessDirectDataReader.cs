/*
 * Reads seamless direct-mode data for MPC4 Series 2 in two streams, waveform and tacho, through
 * the shared main service. The constructor maps each parser entity reference to its data entity
 * controller by channel number, then wires controller events and creates the per-device counter.
 * When polled, the base asks for availability on both streams, and this class queries waveform and
 * tacho separately and merges the windows into one list. Direct data is then fetched per channel
 * for a timestamp and duration, with DirectModeWaveform or DirectModeTacho chosen by the method
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

using MainService = ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2
{
    public class Mpc4g2SeamlessDirectDataReader : XnpSeamlessDirectDataReader
        {
            private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2SeamlessDirectDataReader));

            protected override IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

            public override string Name => nameof(Mpc4g2SeamlessDirectDataReader);

            public override DataClassId DirectModeWaveformDataClassId => DataClassId.DirectModeWaveform;

            #region Constructors
              
            public Mpc4g2SeamlessDirectDataReader(
                IDevice device,
                TimeSpan dataRate,
                IXnpDirectDataParser dataParser,
                IXnpDirectTachoDataParser tachoDataParser,
                IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
                : base(device, dataRate, dataParser, tachoDataParser)
            {
                // Each key is a uint device reference and each value is the waveform entity that
                // the parser produced for it.
                foreach (KeyValuePair<uint, IDirectWaveformDataEntity> entityReference in dataParser.EntityReferences)
                {
                    IDataProviderDataEntityController dataEntityController;
                    // Controllers are looked up by entity Identifier; an entity without a
                    // controller is logged and left out of EntitiesByChannel.
                    if (dataProviderEntityControllersProvider.TryGetEntityController(entityReference.Value.Identifier, out dataEntityController))
                    {
                        // The byte channel id is taken from the uint reference key, so
                        // EntitiesByChannel is indexed by channel number.
                        byte channelNumber = Mpc4g2DeviceReference.ExtractDynamicChannelId(entityReference.Key);
                        EntitiesByChannel.Add(channelNumber, dataEntityController);
                    }
                    else
                    {
                        _logger.Error("The reader itemization rule for data entity " + entityReference.Value.Name);
                    }
                }

                // Called only after the loop, so the map is complete by the time controller events
                // are initialized.
                InitializeEntityControllerEvents();
                DataItemsWrittenPerSecondPerformanceCounter = ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.IPerfCounter.CounterCreator.CreateCounterInstance("LANTARIA MPC4e Reader Data Items Written per Second", String.Format(ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2.IPerfCounter.CounterInstanceNamePattern, device.Name));
            }

            #endregion

            public override void Dispose()
            {
                base.Dispose();

                DataItemsWrittenPerSecondPerformanceCounter?.Dispose();
            }

        #region Helpers

        protected override string GetDataPacketDescription(IXnpSocket socket, DataClassId dataClassId)
        {
            return MainService.GetPacketDescription.Execute(socket, dataClassId, Device.Name);
        }

        protected override IEnumerable<DirectDataAvailability> GetDirectDataAvailability(IXnpSocket socket, IEnumerable<byte> channels, IEnumerable<byte> tachoChannels)
        {
            // An empty waveform channel set returns at once, so tacho availability is not queried
            // even when tachoChannels has entries.
            if (!channels.Any())
            {
                return Enumerable.Empty<DirectDataAvailability>();
            }

            IEnumerable<MainService.GetDirectDataAvailabilityResponseMessage> response = MainService.GetDirectDataAvailability.Execute(socket, DirectModeWaveformDataClassId, channels, Device.Name);
            // A window is kept only when StatusId is 1 and To is strictly later than From; for
            // example, From equal to To gives 0 ticks and is dropped. The ToList makes the result
            // mutable for the tacho append.
            var result = response.Where(r => r.StatusId == 1 && (r.To.Time.Ticks - r.From.Time.Ticks) > 0).Select(a => new DirectDataAvailability(a.From, a.To, a.ChannelId)).ToList();

            // The response variable is reused for the tacho query, and its windows are appended
            // after the waveform ones in the same list.
            response = MainService.GetDirectDataAvailability.Execute(socket, DataClassId.DirectModeTacho, tachoChannels, Device.Name);
            result.AddRange(response.Where(r => r.StatusId == 1 && (r.To.Time.Ticks - r.From.Time.Ticks) > 0).Select(a => new DirectDataAvailability(a.From, a.To, a.ChannelId)));

            return result;
        }

        protected override IEnumerable<XnpMessage> GetDirectData(IXnpSocket socket, XnpDateTime timestamp, TimeSpan duration, byte channelId)
        {
            // Waveform data is fetched for one channel, starting at the timestamp and covering the
            // given duration.
            return MainService.GetDirectData.Execute(socket, DirectModeWaveformDataClassId, timestamp, duration, channelId, Device.Name);
        }

        protected override IEnumerable<XnpMessage> GetTachoDirectData(IXnpSocket socket, XnpDateTime timestamp, TimeSpan duration, byte channelId)
        {
            // Same call as GetDirectData, but with DataClassId.DirectModeTacho so the tacho stream
            // is returned.
            return MainService.GetDirectData.Execute(socket, DataClassId.DirectModeTacho, timestamp, duration, channelId, Device.Name);
        }

        #endregion
    }
}
