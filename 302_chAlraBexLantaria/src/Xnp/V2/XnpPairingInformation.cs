namespace ch.AlraBex.Lantaria.Xnp.V2
{
	using System;
	using System.IO;
	using System.Xml;
	using System.Xml.Schema;
    using System.Xml.Serialization;

	/// <summary>
	///   Represents the pairing information to construct the payload of the pairing acquire request.
	/// </summary>
    public class XnpPairingInformation  : IXmlSerializable
    {
        #region Private Constants

        private const string PAIRING_INFORMATION_NODE_NAME = "Info";
        private const string GUID_ATTRIBUTE_NAME = "Guid";
        private const string APPLICATION_INFORMATION_ATTRIBUTE_NAME = "ApplicationInformation";
        private const string MACHINE_ATTRIBUTE_NAME = "Machine";
        private const string USER_ATTRIBUTE_NAME = "User";
        /// <summary>
        /// The limit applies to the character count of the XML string, not its encoded bytes.
        /// </summary>
        private const int MAXIMUM_NUMBER_OF_CHARACTERS = 511;

        #endregion

        #region Public Properties

        /// <summary>
        ///   Gets the GUID, uniquely identifying the application using this class.
        /// </summary>
        public Guid Guid { get; private set; }

        /// <summary>
        ///   Gets the application information, e.g. "Inspector + 'Version'".
        /// </summary>
        public string ApplicationInformation { get; private set; }

        /// <summary>
        ///   Gets the machine name, e.g. "PC 1".
        /// </summary>
        public string Machine { get; private set; }

        /// <summary>
        ///   Gets the user name, e.g. "Authority' + UtilityLibrary.SYSTEM_BACKSLASH + 'Identity'".
        /// </summary>
        public string User { get; private set; }

        #endregion

        /// <summary>
        ///   Creates an instance of the class.
        /// </summary>
        private XnpPairingInformation()
        {
        }

		#region 

		/// <summary>
        ///   Converts an xml string back into an <see cref="XnpPairingInformation"/> object.
		/// </summary>
        /// <param name="xml">The xml of the information.</param>
        /// <returns>The pairing information.</returns>
        public static XnpPairingInformation FromXml(string xml)
        {
            // Any failure, including null xml, malformed XML, a missing Info element or a
            // malformed Guid, surfaces as ArgumentException for "xml", with the cause as the inner
            // exception.
            try
            {
                var pairingInformation = new XnpPairingInformation();
                using (var xmlReader = XmlReader.Create(new StringReader(xml)))
                {
                    pairingInformation.ReadXml(xmlReader);
                }
                return pairingInformation;
            }
            catch (Exception exception)
            {
                throw new ArgumentException("Conversion failed", "xml", exception);
            }
        }

		/// <summary>
		///   Creates an xml string of an <see cref="XnpPairingInformation"/> object.
		/// </summary>
		/// <param name="guid">The GUID uniquely identifying the application.</param>
        /// <param name="applicationInformation">A string identifying the application information.</param>
        /// <param name="minimalInformation">Ensure minimal information.</param>
		/// <returns>The xml of the information.</returns>
        public static string ToXml(Guid guid, string applicationInformation, bool minimalInformation)
        {
            // Get complete information
            var xnpPairingInformation =
                new XnpPairingInformation
                {
                    Guid = guid, 
                    ApplicationInformation = applicationInformation, 
                    Machine = Environment.MachineName, 
                    User = string.Format("{0}\\{1}", Environment.UserDomainName, Environment.UserName)
                };

            // Create xml with complete information. If xml is too long, minimize information.
            var xml = ToXml(xnpPairingInformation, true, true, true);
            // Attributes are dropped in order User, then Machine, then ApplicationInformation
            // until the XML fits; Guid is always kept.
            if (xml.Length > MAXIMUM_NUMBER_OF_CHARACTERS)
            {
                xml = ToXml(xnpPairingInformation, true, true, false);
            }
            if (xml.Length > MAXIMUM_NUMBER_OF_CHARACTERS)
            {
                xml = ToXml(xnpPairingInformation, true, false, false);
            }
            // minimalInformation forces the Guid-only form even when the fuller XML would fit.
            if (xml.Length > MAXIMUM_NUMBER_OF_CHARACTERS || minimalInformation)
            {
                xml = ToXml(xnpPairingInformation, false, false, false);
            }
            return xml;
        }

        #endregion

		#region 
        /// <summary>
        ///   Returns a readable description of the pairing information.
        /// </summary>
        /// <returns>The application information, machine and user.</returns>
        public override string ToString()
        {
            // An empty ApplicationInformation also drops its trailing space, so the text starts
            // with the machine name.
            return string.Format(
                "{0}{1} {2}",
                string.IsNullOrEmpty(ApplicationInformation) ? string.Empty : string.Format("{0} ", ApplicationInformation),
                Machine,
                User);
        }

		/// <summary>
		/// No schema is supplied for this type.
		/// </summary>
		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }

            // The root must be an Info element carrying Guid; missing optional attributes leave
            // their properties null.
            if (reader.IsStartElement(PAIRING_INFORMATION_NODE_NAME))
            {
                // Get attribute content
                if (reader.MoveToAttribute(GUID_ATTRIBUTE_NAME))
                {
                    // new Guid throws FormatException on a malformed value.
                    Guid = new Guid(reader.Value);
                }
                else
                {
                    throw new ArgumentException(
                        string.Format("Element <{0}> does not contain the attribute {1}.", PAIRING_INFORMATION_NODE_NAME, GUID_ATTRIBUTE_NAME),
                        "reader");
                }

                // Get optional attribute contents
                if (reader.MoveToAttribute(APPLICATION_INFORMATION_ATTRIBUTE_NAME))
                {
                    ApplicationInformation = reader.Value;
                }
                if (reader.MoveToAttribute(MACHINE_ATTRIBUTE_NAME))
                {
                    Machine = reader.Value;
                }
                if (reader.MoveToAttribute(USER_ATTRIBUTE_NAME))
                {
                    User = reader.Value;
                }
            }
            else
            {
                throw new ArgumentException(string.Format("Element <{0}> is missing.", PAIRING_INFORMATION_NODE_NAME), "reader");
            }
		}

		/// <summary>
		/// The IXmlSerializable path always writes every attribute; only ToXml trims them.
		/// </summary>
		public void WriteXml(XmlWriter writer)
        {
            WriteXml(writer, true, true, true);
        }

		#endregion 

        private static string ToXml(XnpPairingInformation xnpPairingInformation, bool writeApplicationInformation, bool writeMachine, bool writeUser)
        {
            // Write output to .NET string builder
            using (var stringWriter = new StringWriter())
            {
                // Write output to .NET text writer, because XmlWriter's Settings.NewLineChars property doesn't work for non-file outputs
                using (var xmlTextWriter = new XmlTextWriter(stringWriter))
                {
                    // The builder is read only after this using closes the XML writer, which
                    // flushes the end tag into it.
                    xnpPairingInformation.WriteXml(xmlTextWriter, writeApplicationInformation, writeMachine, writeUser);
                }

                return stringWriter.GetStringBuilder().ToString();
            }
        }

        /// <summary>
        /// Guid is always written; the flags choose which optional attributes follow.
        /// </summary>
        private void WriteXml(XmlWriter writer, bool writeApplicationInformation, bool writeMachine, bool writeUser)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }

            writer.WriteStartElement(PAIRING_INFORMATION_NODE_NAME);
            writer.WriteAttributeString(GUID_ATTRIBUTE_NAME, Guid.ToString());
            if (writeApplicationInformation)
            {
                writer.WriteAttributeString(APPLICATION_INFORMATION_ATTRIBUTE_NAME, ApplicationInformation);
            }
            if (writeMachine)
            {
                writer.WriteAttributeString(MACHINE_ATTRIBUTE_NAME, Machine);
            }
            if (writeUser)
            {
                writer.WriteAttributeString(USER_ATTRIBUTE_NAME, User);
            }
            writer.WriteEndElement();
        }
    }
}
