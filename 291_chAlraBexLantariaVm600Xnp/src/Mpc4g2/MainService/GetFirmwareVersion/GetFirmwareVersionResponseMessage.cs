using System;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;
using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetFirmwareVersion
{
	public class GetFirmwareVersionResponseMessage : XnpMessage
	{
		private readonly bool _configurationParsedSuccessfully;
		private XnpDeviceVersions _deviceVersions;

		/// <summary>Gets the device versions read from the response</summary>
		/// <exception cref="T:System.InvalidOperationException">
		/// Thrown if Section Configuration parsing fails,
		/// or if <see cref="P:XnpMessage.StatusId" /> is not <see cref="F:XnpStatusId.Success" />
		/// </exception>
		public XnpDeviceVersions DeviceVersions
		{
			get
			{
				if (StatusId == (ushort)XnpStatusId.Success)
				{
					// Reached only on Success. The flag stays false when the byte section is
					// absent or parsing fails, so both cases throw below.
					if (_configurationParsedSuccessfully)
					{
						return _deviceVersions;
					}
					throw new InvalidOperationException(Resources.CouldntDeserializeDeviceVersions);
				}
				throw new InvalidOperationException(Resources.UnsuccessfulMessageDeviceVersions);
			}
			private set => _deviceVersions = value;
		}

		/// <summary>Initializes a new instance of the <see cref="T:GetFirmwareVersionResponseMessage" /> class.</summary>
		/// <param name="hasMoreFragment">Indicates if message of identical Command Response Id follows.</param>
		/// <param name="statusId">15-bit status code indicating executed command's success or failure</param>
		/// <param name="sectionCollection">A list of sections the current message contains. It could be null if no section is included.</param>
		public GetFirmwareVersionResponseMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			HasMoreFragment = hasMoreFragment;
			StatusId = statusId;
			Sections = sectionCollection;
			CommandResponseId = 0x5001;

			// Set configuration property
			if (StatusId == (ushort)XnpStatusId.Success && Sections.Contains(XnpWordSize.Word8))
			{
				// The byte section holds the version text. It is converted to a string before
				// XnpDeviceVersions.TryParse reads it.
				if (XnpDeviceVersions.TryParse(GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true), out var deviceVersion))
				{
					DeviceVersions = deviceVersion;
					_configurationParsedSuccessfully = true;
				}
				else
				{
					_configurationParsedSuccessfully = false;
				}
			}
		}

		/// <summary>
		/// Factory with the constructor's signature, so the socket layer can build this response
		/// type from raw fields.
		/// </summary>
		public static XnpMessage CreateMessage(bool hasMoreFragment, ushort statusId, XnpSectionCollection sectionCollection)
		{
			return new GetFirmwareVersionResponseMessage(hasMoreFragment, statusId, sectionCollection);
		}
	}
}
