/*
 * Supplies the device-specific calls for a seamless direct waveform reader that also carries tacho
 * channels. The base class drives the reading. The constructor maps the channel of each of the
 * parser's entity references to its entity controller, hooks the controller events, and creates a
 * performance counter for this device. Data is requested by duration rather than by sample count.
 * Availability is asked for the waveform and tacho channels together, and tacho data goes through
 * the same data request as waveform data. Dispose releases the base reader before the counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService.GetDirectDataAvailability;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal class SeamlessDirectDataReader : XnpSeamlessDirectDataReader
{
	private static readonly Logger _logger = LoggerProvider.GetLogger("Dms.Driver");

	protected override IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

	public override string Name => "SeamlessDirectDataReader";

	public override DataClassId DirectModeWaveformDataClassId => DataClassId.DirectModeWaveform;

	public SeamlessDirectDataReader(IDevice device, TimeSpan dataRate, IXnpDirectDataParser dataParser, IXnpDirectTachoDataParser tachoDataParser, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		: base(device, dataRate, dataParser, tachoDataParser)
	{
		// Only entity references from the waveform parser are mapped here, and the tacho parser's
		// entities are not.
		foreach (KeyValuePair<uint, IDirectWaveformDataEntity> entityReference in dataParser.EntityReferences)
		{
			// An entity without a controller is logged and skipped, so its channel stays unmapped.
			if (!dataProviderEntityControllersProvider.TryGetEntityController(entityReference.Value.Identifier, out var entityController))
			{
				_logger.Error("Cannot get provider for entity " + entityReference.Value.Name);
				continue;
			}
			byte key = DeviceReference.ExtractChannelId(entityReference.Key);
			base.EntitiesByChannel.Add(key, entityController);
		}
		base.InitializeEntityControllerEvents();
		// The counter category is "LANTARIA Server Dms Driver", and the instance name is the
		// pattern filled with the device name.
		DataItemsWrittenPerSecondPerformanceCounter = PerformanceCounters.CounterCreator.CreateCounterInstance($"{"LANTARIA Server"} {"Dms Driver"}", string.Format(PerformanceCounters.CounterInstanceNamePattern, device.Name), null, null);
	}

	public override void Dispose()
	{
		// The null-conditional call skips disposal when no counter was created.
		base.Dispose();
		((IDisposable)DataItemsWrittenPerSecondPerformanceCounter)?.Dispose();
	}

	protected override string GetDataPacketDescription(IXnpSocket socket, DataClassId dataClassId)
	{
		return GetPacketDescription.Execute(socket, dataClassId, Device.Name);
	}

	protected override IEnumerable<DirectDataAvailability> GetDirectDataAvailability(IXnpSocket socket, IEnumerable<byte> channels, IEnumerable<byte> tachoChannels)
	{
		// When there are no waveform channels, an empty result is returned even if tacho channels
		// were passed, and no request is sent.
		if (!channels.Any())
		{
			return Enumerable.Empty<DirectDataAvailability>();
		}
		// The tacho channels are appended after the waveform channels and sent in a single
		// request. Results are kept only when StatusId is 1 and To is later than From. For
		// example, a zero-length span is dropped.
		return (from e in ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService.GetDirectDataAvailability.GetDirectDataAvailability.Execute(socket, channels.ToList().Concat(tachoChannels).ToList(), Device.Name)
			where e.StatusId == 1 && e.To.Time.Ticks - e.From.Time.Ticks > 0
			select new DirectDataAvailability(e.From, e.To, e.ChannelId)).ToList();
	}

	protected override IEnumerable<XnpMessage> GetDirectData(IXnpSocket socket, XnpDateTime timestamp, TimeSpan duration, byte channelId)
	{
		// Asks for data covering duration on a single channel, starting at timestamp.
		return ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService.GetDirectData.GetDirectData.Execute(socket, timestamp, duration, channelId, Device.Name);
	}

	protected override IEnumerable<XnpMessage> GetTachoDirectData(IXnpSocket socket, XnpDateTime timestamp, TimeSpan duration, byte channelId)
	{
		// A tacho channel is read through the same request as a waveform channel, with only the
		// channel id telling them apart.
		return GetDirectData(socket, timestamp, duration, channelId);
	}
}
