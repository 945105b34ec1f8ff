namespace ch.AlraBex.Lantaria.Xnp.V1
{
	using System;
	using System.Collections;
	using System.Collections.ObjectModel;
    using System.Text;

    /// <summary>
	///   Represents the  xnp message.
	/// </summary>
	public class XnpMessage : ch.AlraBex.Lantaria.Xnp.XnpMessage
	{

		#region Private Static Readonly Fields

		/// <summary>
		/// Terminator appended by GetBytesFromString and stripped by GetStringFromBytes, so string
		/// fields keep this null character on the wire.
		/// </summary>
		private const string END_STRING_CHAR = "\0";

		#endregion

		#region Public Constants

		/// <summary>
		///   Represents endian offset
		/// </summary>
		public const int ENDIAN_OFFSET = 5;

		/// <summary>
		///   Rpresents device offset
		/// </summary>
		public const int DEVICE_OFFSET = 6;

		/// <summary>
		///   Represents service offset
		/// </summary>
		public const int SERVICE_OFFSET = 7;

		/// <summary>
		///   Represents cmd reponse offset
		/// </summary>
		public const int CMD_RSP_OFFSET = 8;

		/// <summary>
		///   Represents status offset
		/// </summary>
		public const int STATUS_OFFSET = 10;

		/// <summary>
		///   Represents command version
		/// </summary>
		public const int COMMAND_VERSION_OFFSET = 11;

		/// <summary>
		///   Represents sequence id offset
		/// </summary>
		public const int SEQUENCE_ID_OFFSET = 12;

		/// <summary>
		///   Represents header size
		/// </summary>
		public const int HEADER_SIZE = 20;

		/// <summary>
		///   Represents header offset
		/// </summary>
		public const int HEADER_OFFSET = 5;

		/// <summary>
		///   Represents length offset
		/// </summary>
		public const int LENGTH_OFFSET = 16;

		/// <summary>
		///   Represents xnp version
		/// </summary>
		public const byte XNP_VERSION = 1;

		/// <summary>
		///   Represents command Id response bits
		/// </summary>
		public const ushort COMMAND_ID_RESPONSE_BITS_ADDED = 0x8000;

		#endregion

		#region Override methods
        
        /// <summary>
        /// Always false for V1, unlike V2, where a status code can mark a reply as still
        /// processing.
        /// </summary>
        internal override bool IsProcessingMessage
        {
            get
            {
                return false;
            }
        }
        #endregion

		#region Constructors
		
        /// <summary>
		///   Constructor
		/// </summary>
		/// <param name = "sections">Section to set</param>
		public XnpMessage(XnpSectionCollection sections)  : this()
		{
            // Chaining to the parameterless constructor sets Version first, so both constructors
            // produce version 1 messages.
            Sections = sections;
		}

		/// <summary>
		///   Constructor
		/// </summary>
		public XnpMessage()
		{
            Version = XNP_VERSION;
		}

		#endregion

		#region Properties

		/// <summary>
		///   Gets or sets the device Id
		/// </summary>
		/// <value>Device Id</value>
		public byte DeviceId { get; set; }

		/// <summary>
		///   Gets or sets the status Id
		/// </summary>
		/// <value>Status Id</value>
		public byte StatusId { get; set; }

		/// <summary>
		///   Gets or sets the service Id
		/// </summary>
		/// <value>Service Id</value>
		public byte ServiceId { get; set; }

		/// <summary>
		///   Gets or sets the command version
		/// </summary>
		/// <value>Command version</value>
		public byte CommandVersion { get; set; }

		/// <summary>
		/// Each section is serialized as a 4-byte length prefix followed by its data, so the prefix
		/// is counted here. Example: sections of 8 and 3 bytes give (8+4)+(3+4) = 19, and
		/// ConvertToBinary allocates 20+19 = 39 bytes.
		/// </summary>
		public override uint PayloadLength
		{
			get
			{
				uint payloadLength = 0;
				
			    //One extra uint for each section to store their own length
				foreach (XnpSection section in Sections)
				{
					payloadLength = payloadLength + (uint) (section.Data.Length + 4);
				}
				return
					payloadLength;
			}
		}
        /// <summary>
        /// V1 has no fragmentation, so every message is the last one.
        /// </summary>
        public override bool IsLastMessage => true;
	    #endregion

		#region Public methods

		/// <summary>
		///   Returns ByVal to indicate whether the message needs to be fragmented.
		/// </summary>
		/// <returns>
		///   [<see langword = "true" />] indicates that the message needs to
		///   be fragmented, otherwise [<see langword = "false" />]
		/// </returns>
		public override bool NeedToBeFragmented()
		{
			// V1 messages are never split; Fragment throws, so callers must check this before
			// calling it.
			return false;
		}

		/// <summary>
		///   Fragments the message into smaller messages.
		/// </summary>
		/// <exception cref = "NotSupportedException">XNP V1 doesn't support message fragmentation</exception>
		public override ReadOnlyCollection<ch.AlraBex.Lantaria.Xnp.XnpMessage> Fragment()
		{
		    throw new NotSupportedException();
		}

		#endregion

		#region Static methods

		/// <summary>
		///   Converts a byte array into a string.  As a convention a string is null terminated, as such this null value (for .NET the string endstring char) is removed from the string.
		/// </summary>
		/// <param name = "data">byte array to convert</param>
		/// <returns>converted string</returns>
		public static string GetStringFromBytes(byte[] data)
		{
			// ASCII decoding turns bytes above 0x7F into '?', so non-ASCII content does not
			// round-trip.
			string stringToReturn = Encoding.ASCII.GetString(data);
			// At most one trailing character is removed; earlier terminators stay in the string.
			if (stringToReturn.EndsWith(END_STRING_CHAR))
			{
				stringToReturn = stringToReturn.Substring(0, stringToReturn.Length - 1);
			}
			return
				stringToReturn;
		}

		/// <summary>
		///   Converts a string into a byte array.  As a convention a string is terminated by a null value, as such this method adds this null value to the returned byte array.
		/// </summary>
		/// <param name = "text">text to convert</param>
		/// <returns>converted byte array</returns>
		public static byte[] GetBytesFromString(string text)
		{
			// Output is one byte longer than the text, e.g. "AB" gives 3 bytes.
			return
				Encoding.ASCII.GetBytes(text + END_STRING_CHAR);
		}

		#endregion

		#region Interface implementations

		#region XnpMessage Members

		#region Overriden methods

		/// <summary>
		///   Checks if there are any global errors (Not command errors) with incoming message
		/// </summary>
		/// <param name = "request">The request.</param>
		/// <exception cref = "XnpException">Handles all the errors</exception>
	    internal override void CheckGlobalStatuses(ch.AlraBex.Lantaria.Xnp.XnpMessage request)
		{
			XnpMessage xnpMessageV1;

			// Cast XnpMessage from InvalidCastException to NotSupportedException
			try
			{
				xnpMessageV1 = (XnpMessage) request;
			}
			catch (InvalidCastException)
			{
				throw new NotSupportedException(
					"Cast inpossible, invalid type. Tried to cast message from <ch.AlraBex.Lantaria.Xnp.XnpMessage> to <ch.AlraBex.Lantaria.Xnp.V1.XnpMessage>.");
			}

			// Check Errors
            switch ((V1.XnpErrorCode)this.StatusId)
			{
                // StatusId of this reply selects the error; statuses not listed here, including
                // success, return without throwing.
                case V1.XnpErrorCode.ERR_XNP_VERSION_NOT_SUPPORTED:
					throw new XnpException(Xnp.XnpErrorCode.XnpVersionNotSupported,
						string.Format(Lantaria.Localization.Packages.Vm600.Mpc4g2.VersionNotSupported, this.Version));
                case V1.XnpErrorCode.ERR_WRONG_DEVICE:
					// Formats the request's id first and this reply's id second.
					throw new XnpException(Xnp.XnpErrorCode.WrongDevice,
						string.Format(Lantaria.Localization.Packages.Vm600.Mpc4g2.WrongDevice, xnpMessageV1.DeviceId, this.DeviceId));
                case V1.XnpErrorCode.ERR_WRONG_SERVICE:
					// Formats the request's id first and this reply's id second.
					throw new XnpException(Xnp.XnpErrorCode.WrongService,
						string.Format(Lantaria.Localization.Packages.Vm600.Mpc4g2.WrongService, xnpMessageV1.ServiceId, this.ServiceId));
                case V1.XnpErrorCode.ERR_UNKNOWN_COMMAND:
					// Command ids are formatted as hex without padding, e.g. 0x8012 appears as
					// "8012" and 0x12 as "12".
					throw new XnpException(Xnp.XnpErrorCode.UnknownCommand,
						string.Format(Lantaria.Localization.Packages.Vm600.Mpc4g2.UnknownCommand, xnpMessageV1.CommandResponseId.ToString("X")));
                case V1.XnpErrorCode.ERR_UNSUPPORTED_COMMAND_VERSION:
                    throw new XnpException(Xnp.XnpErrorCode.UnsupportedCommandVersion,
                        string.Format(Lantaria.Localization.Packages.Vm600.Mpc4g2.UnsupportedCommandVersion, xnpMessageV1.CommandVersion, xnpMessageV1.CommandResponseId.ToString("X")));
            }
		}

		#endregion

		#region Protected methods

		/// <summary>
		///   Serialize the XnpMessage into a binary format.
		/// </summary>
		/// <returns>
		///   The serialized message.
		/// </returns>
		/// <exception cref = "InvalidOperationException" />
		protected override byte[] ConvertToBinary()
		{
			// Create Buffer
			byte[] messageContent = new byte[HEADER_SIZE + this.PayloadLength];

			// Start flag
			BitConverter.GetBytes(START_PATTERN).CopyTo(messageContent, 0);

			// Version
			messageContent[4] = this.Version;

			// Flags Byte (8, 16, 32, 64, 128, RFU, RFU, RFU)
			BitArray flags = new BitArray(new[] { Has8BitSection, Has16BitSection, Has32BitSection, Has64BitSection, Has128BitSection, false, false, false });
			// BitArray.CopyTo packs element i into bit i of byte 5, so the 8-bit flag is bit 0 and
			// the 128-bit flag bit 4; bit 7, which the factory reads as big-endian, is never set
			// here.
			flags.CopyTo(messageContent, 5);

			// Device Id
			messageContent[6] = DeviceId;

			// Device Service Id
			messageContent[7] = ServiceId;

			// Command Id
			BitConverter.GetBytes(this.CommandResponseId).CopyTo(messageContent, 8);

			// Status
			new[] { StatusId }.CopyTo(messageContent, STATUS_OFFSET);
			messageContent[STATUS_OFFSET] = StatusId;

			// Command Version
			messageContent[COMMAND_VERSION_OFFSET] = CommandVersion;

			// Id
			BitConverter.GetBytes(SequenceId).CopyTo(messageContent, SEQUENCE_ID_OFFSET);

			// Size
			BitConverter.GetBytes(PayloadLength).CopyTo(messageContent, LENGTH_OFFSET);

			// Sections start right after the 20-byte header, each as a 4-byte Int32 length
			// followed by its bytes, in collection order.
			int offset = HEADER_SIZE;

			// Section
			foreach (XnpSection section in Sections)
			{
				// Store Length of next bytes
				BitConverter.GetBytes(section.Data.Length).CopyTo(messageContent, offset);
				offset = offset + 4;

				// Perform copy
				section.Data.CopyTo(messageContent, offset);

				// Increment offset by length copied
				offset = offset + section.Data.Length;
			}

		    // offset now equals the buffer length, because PayloadLength counted the same 4-byte
		    // prefixes.
		    return messageContent;
		}

		#endregion

		#endregion

		#endregion

		#region Object overrides

		#region Public methods

		/// <summary>
		///   Returns the message as a formatted string
		/// </summary>
		/// <returns>String representing the XNP V1 message object</returns>
		public override string ToString()
		{
			string sections = "Content: ";
			// Sections are listed from widest to narrowest, independent of their order in the
			// collection.
			if (this.PayloadLength > 0)
			{
				sections = sections + "{";
				if (Has128BitSection)
				{
					sections = sections + "128bits, ";
				}
				if (Has64BitSection)
				{
					sections = sections + "64bits, ";
				}
				if (Has32BitSection)
				{
					sections = sections + "32bits, ";
				}
				if (Has16BitSection)
				{
					sections = sections + "16bits, ";
				}
				if (Has8BitSection)
				{
					sections = sections + "8bits";
				}
			}
			return
				"Version: " + Version.ToString() + " DeviceId: " + DeviceId.ToString() + " ServiceId: " + ServiceId.ToString() + " CRId: " + CommandResponseId.ToString() + " CV: " + CommandVersion.ToString() + " PayloadLength: " + PayloadLength.ToString() + " " + sections;
		}

		#endregion

		#endregion
	}
}
