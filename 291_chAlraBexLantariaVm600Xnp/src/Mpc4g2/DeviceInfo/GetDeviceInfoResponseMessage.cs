using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.DeviceInfo
{
	public class GetDeviceInfoResponseMessage : XnpMessage
	{
		private Mpc4g2DeviceInfo _deviceInfo;

		/// <summary>
		/// Device Info Data
		/// </summary>
		/// <exception cref="T:System.InvalidOperationException">
		/// Thrown if <see cref="P:XnpMessage.StatusId" /> != <see cref="F:XnpStatusId.Success" />
		/// </exception>
		public Mpc4g2DeviceInfo DeviceInfo
		{
			get
			{
				if (StatusId == (ushort)XnpStatusId.Success)
				{
					return _deviceInfo;
				}
				throw new InvalidOperationException(Resources.UnsuccessfulMessageDeviceVersions);
			}
			private set => _deviceInfo = value;
		}

		/// <summary>Initializes a new instance of the <see cref="T:GetDeviceInfoResponseMessage" /> class.</summary>
		/// <param name="hasMoreFragment">Indicates if message of identical Command Response Id follows.</param>
		/// <param name="statusId">15-bit status code indicating executed command's success or failure</param>
		/// <param name="sectionCollection">A list of sections the current message contains. It could be null if no section is included.</param>
		public GetDeviceInfoResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = 0x0000;

			// Set configuration property
			if (StatusId == (ushort)XnpStatusId.Success && Sections.Contains(XnpWordSize.Word32))
			{
				// Layout in 4-byte little-endian-or-host order fields: device id at 0, command set
				// version at 4, protection schema at 8, monitoring schema at 12.
				var data = Sections[XnpWordSize.Word32].Data;
				// Convert value from the array to a number
				var deviceId = BitConverter.ToUInt32(data, 0);
				// Assumes at least 8 bytes. A shorter section makes BitConverter throw
				// ArgumentException.
				var commandSetVersion = BitConverter.ToUInt32(data, 4);
				var protectionConfigurationSchemaVersion = 0;
				const int protectionOffset = 8;
				// The schema fields are optional: a 12-byte section leaves monitoring at 0, and an
				// 8-byte one leaves both at 0. The check is greater-than, so exactly 8 bytes skips
				// the protection read; reading 4 bytes at offset 8 still needs 12.
				if (data.Length > protectionOffset)
				{
					protectionConfigurationSchemaVersion = BitConverter.ToInt32(data, protectionOffset);
				}
				var monitoringConfigurationSchemaVersion = 0;
				const int monitoringOffset = 12;
				if (data.Length > monitoringOffset)
				{
					monitoringConfigurationSchemaVersion = BitConverter.ToInt32(data, monitoringOffset);
				}
				DeviceInfo = new Mpc4g2DeviceInfo(deviceId, commandSetVersion, protectionConfigurationSchemaVersion, monitoringConfigurationSchemaVersion);
			}
		}

		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetDeviceInfoResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}
