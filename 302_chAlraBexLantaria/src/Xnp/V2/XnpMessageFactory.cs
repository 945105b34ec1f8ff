/*
 * Parses XNP version 2 frames from a stream and dispatches them to builders registered by
 * command/response id. ReadStream finds the start pattern, checks the version and decodes the 27
 * header bytes that follow. It then rejects payloads over the V2 maximum, reads the sections named
 * by the non-zero word counts, and hands them to a matching builder or wraps them in a plain V2
 * message. RegisterMessageBuilder fills the dictionary that ReadStream consults.
 */
namespace ch.AlraBex.Lantaria.Xnp.V2
{
	using System;
	using System.Collections.Generic;
	using System.IO;

	public class XnpMessageFactory : IXnpMessageFactory
	{
		#region Local types

		/// <summary>
		/// Key that holds only the command/response id, so one builder serves every status and
		/// fragment of that id.
		/// </summary>
		private sealed class MessageCreatorHandlerKey
		{
			private readonly ushort m_commandResponseId;

			public MessageCreatorHandlerKey(
				ushort commandResponseId)
			{
				m_commandResponseId = commandResponseId;
			}

			#region Override methods

			public override bool Equals(object obj)
			{
				if (obj != null && obj is MessageCreatorHandlerKey)
				{
					var key = obj as MessageCreatorHandlerKey;
					return
						m_commandResponseId == key.m_commandResponseId;
				}
				return false;
			}

			public override int GetHashCode()
			{
				return
					m_commandResponseId.GetHashCode();
			}

			#endregion
		}

		#endregion

		#region Attributs

		private readonly Dictionary<MessageCreatorHandlerKey, XnpMessageReaderHandler<XnpMessage>> m_messageCreatorHandlers =
			new Dictionary<MessageCreatorHandlerKey, XnpMessageReaderHandler<XnpMessage>>();

		#endregion

		#region Public methods

		public ch.AlraBex.Lantaria.Xnp.XnpMessage ReadStream(Stream stream)
		{
			uint syncPattern;
            // Same sliding four-byte search as in V1; after the right shift the top byte is zero,
            // so adding the new byte equals OR-ing it in.
            for (syncPattern = BitConverter.ToUInt32(stream.ReadBytes(sizeof(uint)), 0); syncPattern != XnpMessage.START_PATTERN; syncPattern = (syncPattern >> 8) + ((uint)StreamReadHelper.ReadByte(stream) << 24))
            {
			}

			var version = (byte)stream.ReadByte();
			if (version != ch.AlraBex.Lantaria.Xnp.V2.XnpMessage.XNP_VERSION)
			{
				throw new XnpException(XnpErrorCode.XnpVersionNotSupported,string.Format(Lantaria.Localization.Packages.Vm600.Mpc4g2.VersionNotSupported,version));
			}

			// Index n here is frame offset n + 5: command at 3, status at 5, sequence id at 7, and
			// the 64-, 32-, 16- and 8-bit word counts at 11, 15, 19 and 23.
			var otherMessageVersionIndependantHeaderPart =
				stream.ReadBytes(
					(XnpMessage.HEADER_SIZE - sizeof(uint)) - sizeof(byte));

			var messageFormat = otherMessageVersionIndependantHeaderPart[0];
			var commandResponseId = BitConverter.ToUInt16(otherMessageVersionIndependantHeaderPart, 3);
			var statusId = BitConverter.ToUInt16(otherMessageVersionIndependantHeaderPart, 5);
			var sequenceId = BitConverter.ToUInt32(otherMessageVersionIndependantHeaderPart, 7);
			var sectionLength64Bits = BitConverter.ToUInt32(otherMessageVersionIndependantHeaderPart, 11);
			var sectionLength32Bits = BitConverter.ToUInt32(otherMessageVersionIndependantHeaderPart, 15);
			var sectionLength16Bits = BitConverter.ToUInt32(otherMessageVersionIndependantHeaderPart, 19);
			var sectionLength8Bits = BitConverter.ToUInt32(otherMessageVersionIndependantHeaderPart, 23);

			var isBigEndian = (messageFormat & ch.AlraBex.Lantaria.Xnp.V2.XnpMessage.BIG_ENDIAN_MASK) > 0;
			var hasMoreFragment = (messageFormat & ch.AlraBex.Lantaria.Xnp.V2.XnpMessage.FRAGMENT_MASK) > 0;

			// Computed in ulong so that large word counts cannot wrap; for example, 2 64-bit words
			// and 3 32-bit words give 16 + 12 = 28 bytes. Because this check comes first, the uint
			// multiplications passed to ReadSection below stay in range.
			var payloadLength =
				(ulong)sectionLength64Bits * sizeof(ulong)
				+ (ulong)sectionLength32Bits * sizeof(uint)
				+ (ulong)sectionLength16Bits * sizeof(ushort)
				+ sectionLength8Bits;
			if (payloadLength > XnpMessage.PAYLOAD_MAX_LENGTH)
			{
				throw new InvalidDataException(
					string.Format("Payload length {0} exceeds the maximum of {1} bytes.", payloadLength, XnpMessage.PAYLOAD_MAX_LENGTH));
			}

			// A zero count means the section is absent; present sections are read in 64, 32, 16, 8
			// order, which matches ConvertToBinary.
			var has64BitSection = sectionLength64Bits != 0;
			var has32BitSection = sectionLength32Bits != 0;
			var has16BitSection = sectionLength16Bits != 0;
			var has8BitSection = sectionLength8Bits != 0;

			var sections = new XnpSectionCollection();
			if (has64BitSection)
			{
				sections.Add(XnpSection.ReadSection(
					stream,
					XnpWordSize.Word64,
					sectionLength64Bits * sizeof(ulong),
					isBigEndian));
			}
			if (has32BitSection)
			{
				sections.Add(XnpSection.ReadSection(
					stream,
					XnpWordSize.Word32,
					sectionLength32Bits * sizeof(uint),
					isBigEndian));
			}
			if (has16BitSection)
			{
				sections.Add(XnpSection.ReadSection(
					stream,
					XnpWordSize.Word16,
					sectionLength16Bits * sizeof(ushort),
					isBigEndian));
			}
			if (has8BitSection)
			{
				sections.Add(XnpSection.ReadSection(
					stream,
					XnpWordSize.Word8,
					sectionLength8Bits,
					isBigEndian));
			}

			var messageCreatorHandlerKey =
				new MessageCreatorHandlerKey(
					commandResponseId);

			ch.AlraBex.Lantaria.Xnp.XnpMessage message;
			if (m_messageCreatorHandlers.ContainsKey(messageCreatorHandlerKey))
			{
				// Builders also receive the fragment flag along with the status and the sections.
				message = m_messageCreatorHandlers[messageCreatorHandlerKey].Invoke(
						hasMoreFragment,
						statusId,
						sections);
			}
			else
			{
				// Create xnp message
				message =
					new ch.AlraBex.Lantaria.Xnp.V2.XnpMessage(sections)
						{
							StatusId = statusId,
							CommandResponseId = commandResponseId,
                            HasMoreFragment = hasMoreFragment
						};
			}

			// Set after both branches so that builder-made messages keep the frame's sequence id.
			message.SequenceId = sequenceId;

			return
				message;
		}

		public void RegisterMessageBuilder(
			ushort commandResponseId,
			XnpMessageReaderHandler<XnpMessage> messageReaderHandler)
		{

			// The id is stored as given, with no response bit added; Dictionary.Add throws
			// ArgumentException on a duplicate id.
			m_messageCreatorHandlers.Add(
				new MessageCreatorHandlerKey(
					commandResponseId),
				messageReaderHandler);
		}

		#endregion
	}
}
