/*
 * Supplies the device-specific calls for a direct waveform reader that fetches a fixed number of
 * samples per request. The base class drives the reading. The constructor maps the channel of each
 * of the parser's entity references to its data-provider entity controller, hooks the controller
 * events once that map is complete, and then creates a performance counter for this device. The
 * overrides send packet-description, availability and data requests over the given socket, each
 * tagged with the device name. Dispose releases the base reader first and then the counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService.GetDirectDataAvailability;

namespace ch.AlraBex.Lantaria.Dms.Driver;

internal class FixedSamplesDirectDataReader : XnpFixedSamplesDirectDataReader
{
	private static readonly Logger _logger = LoggerProvider.GetLogger("Dms.Driver");

	protected override IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

	public override string Name => "FixedSamplesDirectDataReader";

	public FixedSamplesDirectDataReader(IDevice device, TimeSpan dataRate, IXnpDirectDataParser dataParser, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		: base(device, dataRate, dataParser)
	{
		// An entity that has no controller is logged and skipped, so its channel gets no entry in
		// the map.
		foreach (KeyValuePair<uint, IDirectWaveformDataEntity> entityReference in dataParser.EntityReferences)
		{
			if (!dataProviderEntityControllersProvider.TryGetEntityController(entityReference.Value.Identifier, out var entityController))
			{
				_logger.Error("Cannot get provider for entity " + entityReference.Value.Name);
				continue;
			}
			// The dictionary key holds a full device reference, and only its channel id is used as
			// the map key.
			byte key = DeviceReference.ExtractChannelId(entityReference.Key);
			base.EntitiesByChannel.Add(key, entityController);
		}
		base.InitializeEntityControllerEvents();
		// The counter category is "LANTARIA Server Dms Driver". The instance name is the shared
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

	protected override IEnumerable<DirectDataAvailability> GetDirectDataAvailability(IXnpSocket socket, IEnumerable<byte> channels)
	{
		// An empty channel set returns at once, and no request is sent on the socket.
		if (!channels.Any())
		{
			return Enumerable.Empty<DirectDataAvailability>();
		}
		// Only entries with StatusId 1 and a positive time span are kept. For example, an entry
		// whose From equals its To spans 0 ticks and is dropped. ToList runs the request right
		// away instead of on later enumeration.
		return (from e in ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService.GetDirectDataAvailability.GetDirectDataAvailability.Execute(socket, channels, Device.Name)
			where e.StatusId == 1 && e.To.Time.Ticks - e.From.Time.Ticks > 0
			select new DirectDataAvailability(e.From, e.To, e.ChannelId)).ToList();
	}

	protected override IEnumerable<XnpMessage> GetDirectData(IXnpSocket socket, XnpDateTime timestamp, uint numberOfSamples, byte channelId)
	{
		// Asks for numberOfSamples samples on a single channel, starting at timestamp.
		return ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService.GetDirectData.GetDirectData.Execute(socket, timestamp, numberOfSamples, channelId, Device.Name);
	}
}
