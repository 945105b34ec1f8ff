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

using MainService = ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2
{
	internal abstract class Mpc4G2SingleDynamicDataReaderBase : XnpDynamicDataReader
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4G2SingleDynamicDataReaderBase));

		public override string Name => GetType().Name;

		protected override IPerformanceCounter DataItemsWrittenPerSecondPerformanceCounter { get; }

		protected Mpc4G2SingleDynamicDataReaderBase(IDevice device, TimeSpan dataRate, IXnpDynamicDataParser dataParser, IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
			: base(device, dataRate, dataParser)
		{
			foreach (var entityReference in dataParser.EntityReferences)
			{
				if (!dataProviderEntityControllersProvider.TryGetEntityController(entityReference.Value.Item1.Identifier, out IDataProviderDataEntityController entityController))
				{
					_logger.Error("Unable to find data provider data entity controller for entity '" + entityReference.Value.Item1.Name);
					continue;
				}
				EntityControllersByChannelId.Add(Mpc4g2DeviceReference.ExtractDynamicChannelId(entityReference.Key), entityController);
			}
			InitializeEntityControllerEvents();
			DataItemsWrittenPerSecondPerformanceCounter = IPerfCounter.CounterCreator.CreateCounterInstance(IPerfCounter.WAVEFORM_DATA_ITEM_ACQUIRED_PER_SECOND, string.Format(IPerfCounter.CounterInstanceNamePattern, device.Name));
		}

		public override void Dispose()
		{
			base.Dispose();
			DataItemsWrittenPerSecondPerformanceCounter?.Dispose();
		}

		protected override TimeSpan GetCurrentDataRate(byte channelId)
		{
			return XnpDeviceDriver.GetDriverSupportedUpdateRate(EntityControllersByChannelId[channelId]);
		}

		protected override string GetDataPacketDescription(IXnpSocket socket)
		{
			return MainService.GetPacketDescription.Execute(socket, DataClassId, Device.Name);
		}

		protected override IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(IXnpSocket socket, XnpDateTime from, XnpDateTime to, IEnumerable<byte> channels)
		{
			var result = new List<Tuple<DataAvailability, IEnumerable<IDataEntity>>>();
			if (!channels.Any())
			{
				return result;
			}
			foreach (var response in MainService.GetDataAvailability.Execute(socket, DataClassId, channels, from, to, Device.Name).Where(r => r.DataAvailability.Any()))
			{
				if (EntityControllersByChannelId.TryGetValue(response.ChannelId, out var entityController))
				{
					result.Add(new Tuple<DataAvailability, IEnumerable<IDataEntity>>(new DataAvailability(response.DataAvailability, response.ChannelId), new List<IDataEntity> { entityController.Entity }));
				}
			}
			return result;
		}

		protected override IEnumerable<ch.AlraBex.Lantaria.Xnp.V2.XnpMessage> GetData(IXnpSocket socket, byte channelId, IEnumerable<XnpDateTime> timestamps)
		{
			return MainService.GetData.Execute(socket, DataClassId, channelId, timestamps, Device.Name);
		}
	}
}
