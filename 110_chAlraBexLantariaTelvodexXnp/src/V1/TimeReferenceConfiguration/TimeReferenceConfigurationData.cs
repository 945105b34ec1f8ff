using System;
using ch.AlraBex.Lantaria.Xnp.V1;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TimeReferenceConfiguration
{
    /// <summary>
    /// Represent the time reference configuration exchanged with the cpu-R.
    /// </summary>
    public class TimeReferenceConfigurationData
    {
        private const string XML_ROOT = "TimeReferenceConfiguration";
        private const string ATTRIBUTE_DATETIME = "DateTime";
        private const string ATTRIBUTE_NTPSERVER = "NtpServer";
        private const string ATTRIBUTE_MODE = "Mode";
        /// <summary>
        /// Parse failures are logged here and reported to callers only as false.
        /// </summary>
        private static readonly Logger m_logger = LoggerProvider.GetLogger( "Telvodex.TimeReferenceConfiguration" );

        /// <summary>
        /// Tolerance in milliseconds within which a received manual time is considered to be the local clock.
        /// </summary>
        private const double LOCAL_CLOCK_TOLERANCE_MS = 1500;

        /// <summary>
        /// Defines the various types of time synchronisation.
        /// </summary>
        public enum TimeReferenceType
        {
            /// <summary>
            /// Time is explicitly assigned via the User Interface
            /// </summary>
            Manual = 0,

            /// <summary>
            /// Time is synchronised via the NTP protocol.
            /// </summary>
            Ntp = 1,

            /// <summary>
            /// Uses the internal system clock.
            /// </summary>
            LocalClock = 2
        }

        /// <summary>
        /// Fixed format with milliseconds, for example 2000-01-02 03:04:05.006, which
        /// DateTime.Parse reads back.
        /// </summary>
        private string ManualTimeAsString
        {
            get { return ManualTime.ToString( "yyyy-MM-dd HH:mm:ss.fff" ); }
        }

        /// <summary>
        /// The Mode attribute is written as the enum name, so renaming a member changes the wire
        /// text.
        /// </summary>
        private string TimeReferenceAsString
        {
            get
            {
                TimeReferenceType timeReference = TimeReference;
                
                // LocalClock is reported as Manual to the LANTARIA host
                if (timeReference == TimeReferenceType.LocalClock)
                {
                    // LocalClock is sent as Manual together with the current ManualTime; reading
                    // it back within the tolerance turns it into LocalClock again.
                    timeReference = TimeReferenceType.Manual;
                }

                return Enum.GetName(typeof(TimeReferenceType), timeReference);
            }
        }

        /// <summary>
        /// Gets or sets the reference time mode.
        /// </summary>
        public TimeReferenceType TimeReference { get; set; }
        
        /// <summary>
        /// Get the Time which has been set by the user (manual time reference)
        /// </summary>
        public DateTime ManualTime { get; set; }

        /// <summary>
        /// Gets a value indicating if the configuration is valid. (only applies to NTP)
        /// </summary>
        public bool IsValid
        {
            // Only Ntp mode needs a server name; Manual and LocalClock are valid with none.
            get
            {
                bool isValid = true;
             
                if (TimeReference == TimeReferenceType.Ntp && String.IsNullOrEmpty(NtpServer))
                {
                    isValid = false;
                }

                return isValid;

            }
        }

        /// <summary>
        /// Gets the NTP server.
        /// </summary>
        /// <value>The name of NTP server.</value>
        /// <returns>The NTP server.</returns>
        public string NtpServer { get; set; }

        /// <summary>
        /// Try to parse the value of the given string as a TimeReferenceConfigurationData.<para />
        /// Return true if the parsing succeed, false if the parsing failed. If succeed,
        /// the TimeReferenceConfigurationData will be find in the output parameter.
        /// </summary>
        /// <param name="value">The string to parse.</param>
        /// <param name="configurationData">The TimeReferenceConfigurationData extracted from the string.</param>
        /// <returns>True if the TimeReferenceConfigurationData has been extracted from <paramref name="value"/>, otherwise false.</returns>
        public static bool TryParse(string value, out TimeReferenceConfigurationData configurationData)
        {
            // Any exception, such as bad XML, a missing attribute or an unknown mode name, ends as
            // false with a null result.
            try
            {
                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(new System.IO.StringReader(value));
                // DTDs are refused, so a document with a DTD fails to parse.
                xmlReader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                // Only the first node is read, so the root must come first, with no XML
                // declaration or comment before it.
                if (xmlReader.Read() && xmlReader.NodeType == System.Xml.XmlNodeType.Element && xmlReader.Name == XML_ROOT)
                {
                    // Exactly three attributes are required; one more or one fewer fails even if
                    // the three named ones are present.
                    if (xmlReader.AttributeCount == 3)
                    {
                        configurationData = new TimeReferenceConfigurationData();
                        
                        configurationData.NtpServer = xmlReader.GetAttribute(ATTRIBUTE_NTPSERVER);
                        // DateTime.Parse uses the current culture and gives an unspecified kind,
                        // compared below against the local now.
                        configurationData.ManualTime = DateTime.Parse(xmlReader.GetAttribute(ATTRIBUTE_DATETIME));
                        // Enum.Parse also accepts numbers, for example "1" reads as Ntp, and the
                        // match is case sensitive.
                        configurationData.TimeReference = (TimeReferenceType)Enum.Parse(typeof(TimeReferenceType), xmlReader.GetAttribute(ATTRIBUTE_MODE));
                       
                        // a manual time close to the current time is taken as the local clock
                        if (configurationData.TimeReference == TimeReferenceType.Manual)
                        {
                            // Example: if now is 12:00:00.000 and ManualTime is 12:00:01.200, the
                            // gap is 1200 ms, within 1500, so the result is LocalClock.
                            if (Math.Abs((LantariaEnvironment.Instance.Now - configurationData.ManualTime).TotalMilliseconds) <= LOCAL_CLOCK_TOLERANCE_MS)
                            {
                                configurationData.TimeReference = TimeReferenceType.LocalClock;
                            }    
                        }

                        // An Ntp mode with an empty server returns false while still giving back
                        // the parsed object.
                        return configurationData.IsValid;
                    }
                }
                configurationData = null;
                return false;
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                configurationData = null;
                return false;
            }
        }

        /// <summary>
        /// Parse the <paramref name="value"/> string to find a TimeReferenceConfigurationData value.<para />
        /// If the parsing succeed, the TimeReferenceConfigurationData value is returned by the method return value. Otherwise, an ArgumentException exception is thrown.
        /// </summary>
        /// <param name="value">The string to parse.</param>
        /// <returns>The TimeReferenceConfigurationData value extracted from the <paramref name="value"/> string.</returns>
        public static TimeReferenceConfigurationData Parse(string value)
        {
            TimeReferenceConfigurationData configurationData;
            if (TimeReferenceConfigurationData.TryParse(value, out configurationData))
            {
                return configurationData;
            }

            // Thrown when TryParse fails, including the case of a parsed object that is not valid.
            throw new ArgumentException("The value is not a valid TimeReferenceConfigurationData value.");
        }

        /// <summary>
        /// Compose an Xml string from the Time configuration data. 
        /// </summary>
        /// <returns>The composed Xml string.</returns>
        public string ToXmlString()
        {
            // The text is written straight to a string with no XML declaration, which keeps the
            // root as the first node TryParse reads.
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(stringWriter);
            
            xmlTextWriter.WriteStartElement(XML_ROOT);
            
            // A null NtpServer is written as an empty attribute, so all three attributes are
            // always present.
            xmlTextWriter.WriteAttributeString(ATTRIBUTE_NTPSERVER, NtpServer);
            xmlTextWriter.WriteAttributeString(ATTRIBUTE_DATETIME, ManualTimeAsString);
            xmlTextWriter.WriteAttributeString(ATTRIBUTE_MODE, TimeReferenceAsString);
            
            xmlTextWriter.WriteEndElement();
            
            return stringWriter.GetStringBuilder().ToString();
        }
    }
}
