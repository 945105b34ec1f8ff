/*
 * Fetches the voltages data class for the device as a whole rather than per channel. The
 * configured channel list is ChannelIdFactory.NoChannelList, and each request targets channel 0
 * with no timestamps. Replies are parsed by the parser passed to the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
	internal class VoltagesDataReader : XnpDeviceDataReader
	{
		public override string Name
		{
			get
			{
				return nameof(VoltagesDataReader);
			}
		}

		public override DataClassId DataClassId
		{
			get
			{
				return DataClassId.Voltages;
			}
		}

		public VoltagesDataReader(IDevice device, TimeSpan dataRate, IXnpExtractedDataParser dataParser) : base(device, dataRate, dataParser)
		{
		}

		/// <summary>
		/// Returns the same no-channel list whatever allData is.
		/// </summary>
		public override IEnumerable<byte> GetChannelsAccordingToConfiguration(bool allData)
		{
			return ChannelIdFactory.NoChannelList;
		}

		protected override string GetDataPacketDescription(IXnpSocket socket)
		{
			return ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetPacketDescription.GetPacketDescription.Execute(socket, this.DataClassId, base.Device.Name);
		}

		protected override IEnumerable<XnpMessage> GetData(IXnpSocket socket)
		{
			// Channel 0 and an empty timestamp list mean the device is asked for voltages without
			// naming a time or a channel.
			return ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetData.GetData.Execute(socket, this.DataClassId, 0, Enumerable.Empty<XnpDateTime>(), base.Device.Name);
		}
	}
}
