/*
 * Models an XNP version 2 message: a 32-byte header followed by raw section data, with a 16-bit
 * status and a flag for more fragments. ConvertToBinary writes the header fields at the offsets
 * below and appends the 64-, 32-, 16- and 8-bit sections in that order, with their word counts in
 * the header; this is the layout the V2 factory parses. Fragment splits payloads larger than 1 MiB
 * into messages that have HasMoreFragment set on all but the last, and IsLastMessage reads that
 * flag. The static helpers convert between strings and null-terminated UTF-8 bytes.
 */
namespace ch.AlraBex.Lantaria.Xnp.V2
{
	using System;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using System.Linq;

    using Localization.Packages.Vm600;

	/// <summary>
	/// Represents the base class for xnp V2 message.
	/// </summary>
	public class XnpMessage : ch.AlraBex.Lantaria.Xnp.XnpMessage
	{
		public const byte XNP_VERSION = 2;

        public const int MESSAGE_FORMAT_OFFSET = 5;
        public const int COMMAND_OFFSET = 8;
        /// <summary>
        /// Offsets chain from the command field: status at 10, sequence id at 12, the four section
        /// counts at 16, 20, 24 and 28, giving a 32-byte header.
        /// </summary>
        public const int STATUS_OFFSET = COMMAND_OFFSET + sizeof(ushort);
        public const int SEQUENCE_ID_OFFSET = STATUS_OFFSET + sizeof(ushort);
        public const int SECTION_64_BIT_SIZE_OFFSET = SEQUENCE_ID_OFFSET + sizeof(uint);
        public const int SECTION_32_BIT_SIZE_OFFSET = SECTION_64_BIT_SIZE_OFFSET + sizeof(uint);
        public const int SECTION_16_BIT_SIZE_OFFSET = SECTION_32_BIT_SIZE_OFFSET + sizeof(uint);
        public const int SECTION_8_BIT_SIZE_OFFSET = SECTION_16_BIT_SIZE_OFFSET + sizeof(uint);
        public const int HEADER_SIZE = SECTION_8_BIT_SIZE_OFFSET + sizeof(uint);
        public const int VERSION_INDEPENDANT_HEADER_SIZE = 5;

        /// <summary>
        /// Bits of the message-format byte at offset 5: 0x80 marks big-endian data and 0x40 marks
        /// that more fragments follow.
        /// </summary>
        public const int LITTLE_ENDIAN_MASK = 0x00;
        public const int BIG_ENDIAN_MASK = 0x80;
        public const int FRAGMENT_MASK = 0x40;

		public const int PAYLOAD_MAX_LENGTH = 1024 * 1024;
		public const char END_STRING_CHAR = '\0';

		internal override bool IsProcessingMessage
		{
			get
			{
				// Reports the message as still in progress when the status equals the common
				// still-processing acknowledgement code.
				return StatusId == (ushort) Xnp.CommonErrors.ACK_OK_STILL_PROCESSING;
			}
		}

        #region Properties

        public ushort StatusId { get; set; }
        public bool HasMoreFragment { get; set; }
        public override uint PayloadLength
        {
            get
            {
                // Counts only raw section bytes, because the section sizes live in fixed header
                // fields rather than in per-section prefixes.
                var payloadLength = 0u;
                foreach (var section in Sections)
                {
                    payloadLength += (uint)section.Data.Length;
                }
                return payloadLength;
            }
        }

        #endregion

        #region Constructors

        public XnpMessage(XnpSectionCollection sections)
            :this()
		{
            Sections = sections;
		}

        public XnpMessage()
		{
            Version = XNP_VERSION;
		}

        #endregion

        #region Public methods

        public override bool NeedToBeFragmented()
        {
            return PayloadLength > PAYLOAD_MAX_LENGTH;
        }

        public override ReadOnlyCollection<ch.AlraBex.Lantaria.Xnp.XnpMessage> Fragment()
        {
            var messages = new List<ch.AlraBex.Lantaria.Xnp.XnpMessage>();
            var currentIndexOfDataForDequeue = 0;
            XnpMessage currentMessage = null;
            // Copies the sections, in descending WordSize order, into messages of at most
            // PAYLOAD_MAX_LENGTH bytes; currentIndexOfDataForDequeue tracks how full the current
            // message is. For example, a 1,048,580-byte section with the larger WordSize plus a
            // 10-byte section give a first message holding 1,048,576 bytes and a second holding
            // the last 4 bytes plus the 10-byte section. An empty Sections yields an empty list.
            foreach (var section in Sections.OrderByDescending(s => (int)s.WordSize).ToArray())
            {
                var lengthOfDataToDequeue = section.Data.Length;

                while (lengthOfDataToDequeue > 0)
                {
                    var availablePayloadLength = PAYLOAD_MAX_LENGTH - currentIndexOfDataForDequeue;
                    // Opens a new fragment on the first chunk or once the current one is full;
                    // each fragment copies the command id, status and sequence id and starts out
                    // marked as having more fragments.
                    if (currentMessage == null || availablePayloadLength == 0)
                    {
                        currentMessage = new XnpMessage
                        {
                            HasMoreFragment = true,
                            CommandResponseId = this.CommandResponseId,
                            StatusId = this.StatusId,
                            SequenceId = this.SequenceId
                        };
                        availablePayloadLength = PAYLOAD_MAX_LENGTH;
                        currentIndexOfDataForDequeue = 0;
                        messages.Add(currentMessage);
                    }

                    var lengthOfDataForCurrentMessage = Math.Min(availablePayloadLength, lengthOfDataToDequeue);
                    currentIndexOfDataForDequeue += lengthOfDataForCurrentMessage;
                    var databuffer = new byte[lengthOfDataForCurrentMessage];
                    // The unread part of the section starts at its length minus the bytes still to
                    // dequeue, so each chunk continues where the previous one ended.
                    Array.Copy(section.Data, section.Data.Length - lengthOfDataToDequeue, databuffer, 0,
                        lengthOfDataForCurrentMessage);
                    currentMessage.Sections.Add(new XnpSection(section.WordSize, databuffer));

                    lengthOfDataToDequeue -= lengthOfDataForCurrentMessage;
                }
            }
            // Only the final fragment clears HasMoreFragment, so IsLastMessage is true just for
            // that one.
            var lastMessage = messages.OfType<XnpMessage>().LastOrDefault();
            if (lastMessage != null)
            {
                lastMessage.HasMoreFragment = false;
            }

            return messages.AsReadOnly();
        }

        public override bool IsLastMessage => !this.HasMoreFragment;

        #endregion

        #region Static methods

		public static string GetStringFromBytes(byte[] data, bool removeLastEndStringChar = true)
		{
			var stringToReturn = System.Text.Encoding.UTF8.GetString(data);

			// Strips at most one trailing '\0': "AB\0\0" becomes "AB\0", and an empty array gives
			// an empty string.
			if (removeLastEndStringChar && stringToReturn.Length > 0 && stringToReturn[stringToReturn.Length - 1] == END_STRING_CHAR)
			{
				stringToReturn = stringToReturn.Substring(0, stringToReturn.Length - 1);
			}
			return
				stringToReturn;

		}

		public static byte[] GetBytesFromString(
			string text,
			bool withEndingCharacter = true,
			int? maximumLength = null)
		{
		    if (maximumLength != null)
		    {
		        // The limit counts characters before UTF-8 encoding and includes the terminator
		        // when one is added, so a maximumLength of 8 keeps 7 characters plus '\0'.
		        maximumLength = withEndingCharacter ? maximumLength - 1 : maximumLength;
		        if (text.Length > maximumLength.Value)
		        {
		            text = text.Substring(0, maximumLength.Value);
		        }
		    }
		    return
				System.Text.Encoding.UTF8.GetBytes(
					text + (withEndingCharacter ? END_STRING_CHAR.ToString() : string.Empty));
		}

        #endregion

        #region Overriden methods

        /// <summary>
        /// Turns the common global error statuses into XnpException with a localized message; any
        /// other status returns without throwing.
        /// </summary>
        internal override void CheckGlobalStatuses(ch.AlraBex.Lantaria.Xnp.XnpMessage request)
		{
			// Check global Errors
			switch ((Xnp.CommonErrors) StatusId)
			{
				case Xnp.CommonErrors.ERR_XNP_VERSION_NOT_SUPPORTED:
			        throw new XnpException(XnpErrorCode.XnpVersionNotSupported,
			            string.Format(Mpc4g2.VersionNotSupported, Version));
                case Xnp.CommonErrors.ERR_COMMAND_NOT_SUPPORTED:
                    throw new XnpException(XnpErrorCode.UnsupportedCommand, Mpc4g2.CommandNotSupported);
                case Xnp.CommonErrors.ERR_ARGUMENT_NOT_SUPPORTED:
                    throw new XnpException(XnpErrorCode.InvalidArgument, Mpc4g2.CommandArgumentsNotSupported);
                case Xnp.CommonErrors.ERR_COMMAND_NOT_EXECUTED_BECAUSE_NOT_PAIRED:
                    throw new XnpException(XnpErrorCode.NotPaired, Mpc4g2.CommandNotExecutedBecauseNotPaired);
                case Xnp.CommonErrors.ERR_COMMAND_NOT_EXECUTED_BECAUSE_MODULE_IS_LOCKED:
                    throw new XnpException(
                        XnpErrorCode.ModuleLocked,
                        XnpErrorCodeExtension.ToLocalizedString(XnpErrorCode.ModuleLocked));
                case Xnp.CommonErrors.ERR_COMMAND_NOT_EXECUTED_BECAUSE_MODULE_IS_LOCKED_IN_FAILSAFE:
                    throw new XnpException(
                        XnpErrorCode.ModuleLockedInFailsafe,
                        XnpErrorCodeExtension.ToLocalizedString(XnpErrorCode.ModuleLockedInFailsafe));

            }
		}

		#endregion

		protected override byte[] ConvertToBinary()
		{
			// Create Buffer
			var messageContent = new byte[HEADER_SIZE + this.PayloadLength];

			// Start flag
			BitConverter.GetBytes(START_PATTERN).CopyTo(messageContent, 0);

			// Version
			messageContent[4] = this.Version;

			// Endianness Byte
			byte endianness = 0;
			// Only the fragment bit is set in the format byte here; header bytes 6 and 7 stay
			// zero.
			if (HasMoreFragment)
			{
				endianness |= FRAGMENT_MASK;
			}

			messageContent[MESSAGE_FORMAT_OFFSET] = endianness;

			// Command
			BitConverter.GetBytes(this.CommandResponseId).CopyTo(messageContent, COMMAND_OFFSET);

			// Status
			BitConverter.GetBytes(this.StatusId).CopyTo(messageContent, STATUS_OFFSET);

			// Id
			BitConverter.GetBytes(this.SequenceId).CopyTo(messageContent, SEQUENCE_ID_OFFSET);

			// Sections are written in the fixed 64, 32, 16, 8 order, whatever their order in
			// Sections.
			var currentOffset = HEADER_SIZE;

			// 64 bit section
			if (Sections.Contains(XnpWordSize.Word64))
			{
				// The header stores a word count, not a byte count: a 24-byte data array gives 3
				// here. The int is four bytes wide, which fits the uint slot.
				BitConverter.GetBytes(Sections[XnpWordSize.Word64].Data.Length / 8).CopyTo(messageContent, SECTION_64_BIT_SIZE_OFFSET);
				Sections[XnpWordSize.Word64].Data.CopyTo(messageContent, currentOffset);
				currentOffset += Sections[XnpWordSize.Word64].Data.Length;
			}

			// 32 bit section
			if (Sections.Contains(XnpWordSize.Word32))
			{
				BitConverter.GetBytes(Sections[XnpWordSize.Word32].Data.Length / 4).CopyTo(messageContent, SECTION_32_BIT_SIZE_OFFSET);
				Sections[XnpWordSize.Word32].Data.CopyTo(messageContent, currentOffset);
				currentOffset += Sections[XnpWordSize.Word32].Data.Length;
			}

			// 16 bit section
			if (Sections.Contains(XnpWordSize.Word16))
			{
				BitConverter.GetBytes(Sections[XnpWordSize.Word16].Data.Length / 2).CopyTo(messageContent, SECTION_16_BIT_SIZE_OFFSET);
				Sections[XnpWordSize.Word16].Data.CopyTo(messageContent, currentOffset);
				currentOffset += Sections[XnpWordSize.Word16].Data.Length;
			}

			// 8 bit section
			if (Sections.Contains(XnpWordSize.Word8))
			{
				// For 8-bit data the count equals the byte count, and no offset advance follows
				// because this is the last section.
				BitConverter.GetBytes(Sections[XnpWordSize.Word8].Data.Length / 1).CopyTo(messageContent, SECTION_8_BIT_SIZE_OFFSET);
				Sections[XnpWordSize.Word8].Data.CopyTo(messageContent, currentOffset);
			}

		    return messageContent;
		}

	}
}
