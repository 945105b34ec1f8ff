/*
 * Parses XNP version 1 frames from a stream into message objects and lets callers register a
 * builder for each command. ReadStream scans for the start pattern, checks the version byte,
 * decodes the fixed header and reads each flagged section. It then looks up a builder keyed by
 * device, service, command/response id and command version, and falls back to a plain V1 message
 * when there is none. RegisterMessageBuilder fills the same dictionary that ReadStream reads, so a
 * builder must be registered before the frames it should handle are read.
 */
namespace ch.AlraBex.Lantaria.Xnp.V1
{
	using System;
	using System.Collections.Generic;
    using System.Collections;
    using System.IO;

	public class XnpMessageFactory : IXnpMessageFactory
	{

		#region Local types

		/// <summary>
		/// Dictionary key that combines the four header fields a builder is registered for; two
		/// keys match only when all four are equal.
		/// </summary>
		private sealed class MessageCreatorHandlerKey
		{
            private readonly byte m_deviceId;
            private readonly byte m_serviceId;
			private readonly ushort m_commandResponseId;
            private readonly byte m_commandVersion;

			public MessageCreatorHandlerKey(
				byte deviceId,
				byte serviceId,
				ushort commandResponseId,
                byte commandVersion)
			{
                m_deviceId = deviceId;
                m_serviceId = serviceId;
				m_commandResponseId = commandResponseId;
                m_commandVersion = commandVersion;
			}

			#region Override methods

			public override bool Equals(object obj)
			{
				if (obj != null && obj is MessageCreatorHandlerKey)
				{
					var key = obj as MessageCreatorHandlerKey;
					return
						m_deviceId == key.m_deviceId
						&& m_serviceId == key.m_serviceId
						&& m_commandResponseId == key.m_commandResponseId
						&& m_commandVersion == key.m_commandVersion;
				}
				return false;
			}

			/// <summary>
			/// XOR of the field hashes gives equal keys equal hashes; keys that collide are still
			/// told apart by Equals.
			/// </summary>
			public override int GetHashCode()
			{
				return
                    m_deviceId.GetHashCode() ^ m_serviceId.GetHashCode() ^ m_commandResponseId.GetHashCode() ^ m_commandVersion.GetHashCode();
			}

			#endregion
		}

		#endregion

		#region Attributs

		private readonly Dictionary<MessageCreatorHandlerKey, XnpMessageReaderHandler<XnpMessage>> m_messageCreatorHandlers = new Dictionary
		   <MessageCreatorHandlerKey, XnpMessageReaderHandler<XnpMessage>>();

		#endregion

		#region Public methods

		public ch.AlraBex.Lantaria.Xnp.XnpMessage ReadStream(Stream stream)
		{
			uint syncPattern;
            // Slides a four-byte window one byte at a time until it equals the start pattern. The
            // oldest byte is shifted out at the low end and the new byte enters at the top, which
            // matches reading the next four bytes little-endian: after bytes 00 A1 B2 C3, reading
            // D4 gives 0xD4C3B2A1.
            for (syncPattern = BitConverter.ToUInt32(stream.ReadBytes(sizeof(uint)), 0); syncPattern != XnpMessage.START_PATTERN; syncPattern = (syncPattern >> 8) | ((uint)StreamReadHelper.ReadByte(stream) << 24))
            {
            }

			var version = (byte)stream.ReadByte();
			if (version != ch.AlraBex.Lantaria.Xnp.V1.XnpMessage.XNP_VERSION)
			{
				throw new XnpException(Xnp.XnpErrorCode.XnpVersionNotSupported,
					string.Format(Lantaria.Localization.Packages.Vm600.Mpc4g2.VersionNotSupported, version));
			}

			// Reads the remaining 15 header bytes (20 minus the four-byte pattern and the version
			// byte), so index 0 here is frame offset 5.
			var otherMessageVersionIndependantHeaderPart =
				stream.ReadBytes(
					(ch.AlraBex.Lantaria.Xnp.V1.XnpMessage.HEADER_SIZE - sizeof(uint)) - sizeof(byte));

			var messageFormat = otherMessageVersionIndependantHeaderPart[0];
			var deviceId = otherMessageVersionIndependantHeaderPart[1];
			var serviceId = otherMessageVersionIndependantHeaderPart[2];
			var commandResponseId = BitConverter.ToUInt16(otherMessageVersionIndependantHeaderPart, 3);
			var statusId = otherMessageVersionIndependantHeaderPart[5];
			var commandVersion = otherMessageVersionIndependantHeaderPart[6];
			var sequenceId = BitConverter.ToUInt32(otherMessageVersionIndependantHeaderPart, 7);

			// BitArray numbers bits from the least significant, so index 0 is 0x01 (the 8-bit
			// section) and index 7 is 0x80 (big-endian), in the same order that ConvertToBinary
			// packs the flags.
			var messageFormatBitArray = new BitArray(new[] { messageFormat });

			var isBigEndian = messageFormatBitArray[7];
			var has64BitSection = messageFormatBitArray[3];
			var has32BitSection = messageFormatBitArray[2];
			var has16BitSection = messageFormatBitArray[1];
			var has8BitSection = messageFormatBitArray[0];

			var sections = new XnpSectionCollection();

			// Sections follow the header in 64, 32, 16, 8 order, and each is preceded by its own
			// four-byte little-endian byte count.
			if (has64BitSection)
			{
				var length = BitConverter.ToUInt32(stream.ReadBytes(sizeof(uint)), 0);
				sections.Add(XnpSection.ReadSection(stream, XnpWordSize.Word64, length, isBigEndian));
			}
			if (has32BitSection)
			{
				var length = BitConverter.ToUInt32(stream.ReadBytes(sizeof(uint)), 0);
				sections.Add(XnpSection.ReadSection(stream, XnpWordSize.Word32, length, isBigEndian));
			}
			if (has16BitSection)
			{
				var length = BitConverter.ToUInt32(stream.ReadBytes(sizeof(uint)), 0);
				sections.Add(XnpSection.ReadSection(stream, XnpWordSize.Word16, length, isBigEndian));
			}
			if (has8BitSection)
			{
				var length = BitConverter.ToUInt32(stream.ReadBytes(sizeof(uint)), 0);
				sections.Add(XnpSection.ReadSection(stream, XnpWordSize.Word8, length, isBigEndian));
			}
			
            // Build message
			var messageCreatorHandlerKey =
				new MessageCreatorHandlerKey(
					deviceId,
					serviceId,
					commandResponseId,
					commandVersion);

            ch.AlraBex.Lantaria.Xnp.V1.XnpMessage message;
			// A registered builder receives only the status and the sections; the other header
			// fields are the ones it was registered under.
			if (m_messageCreatorHandlers.ContainsKey(messageCreatorHandlerKey))
			{
				message = m_messageCreatorHandlers[messageCreatorHandlerKey].Invoke(
						statusId,
						sections);
			}
			else
			{
				message =
					new ch.AlraBex.Lantaria.Xnp.V1.XnpMessage(sections)
						{ 
							StatusId = statusId, CommandVersion = commandVersion, CommandResponseId = commandResponseId, ServiceId = serviceId, DeviceId = deviceId 
						};
			}
			// Set after either branch so that builder-made messages also carry the frame's
			// sequence id.
			message.SequenceId = sequenceId;

			return
				message;
		}

		public void RegisterMessageBuilder(
            byte deviceId,
            byte serviceId,
			ushort commandResponseId,
            byte commandVersion,
			XnpMessageReaderHandler<XnpMessage> messageReaderHandler, bool isResponse = true)
		{

            // Incoming responses carry the 0x8000 bit, so registering command 0x0012 as a response
            // stores the key 0x8012.
            if (isResponse)
            {
                commandResponseId |= XnpMessage.COMMAND_ID_RESPONSE_BITS_ADDED;
            }

			// Dictionary.Add throws ArgumentException if the same four values are registered
			// twice.
			m_messageCreatorHandlers.Add(
				new MessageCreatorHandlerKey(
					deviceId, serviceId, commandResponseId, commandVersion),
				messageReaderHandler);
		}

		#endregion
	}
}
