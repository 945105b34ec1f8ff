using System;

using ch.AlraBex.Lantaria.Xnp.V1;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TimeReferenceConfiguration
{
    /// <summary>
    /// Represent the response message to the time reference get request.
    /// </summary>
    /// <remarks>
    /// Time reference for the cpu-R can be one of the following: NTP, Manual, LocalClock.
    /// </remarks>
    public class GetTimeReferenceConfigurationResponseTelvodexMessage : TelvodexMessage
    {

        private TimeReferenceConfigurationData _configuration;

        private readonly bool _configurationParsedSuccessfully;

        /// <summary>
        /// Gets the time reference configuration.
        /// </summary>
        public TimeReferenceConfigurationData Configuration
        {
            get
            {   
                // The status is checked before the parse flag, so a non-standard status gives its
                // own message even though nothing was parsed.
                if(StatusId==(byte)XnpStatusId.StandardResponse)
                {
                    if (_configurationParsedSuccessfully)
                    {
                        return _configuration;
                    }
                    throw new InvalidOperationException("Reponse Data could not be read");
                }
                else
                    throw new InvalidOperationException("Data cannot be retrieved if StatusId is not correct");
            }
            private set { _configuration = value; }

        }

        /// <summary>
        /// Create a new Time reference read response message.
        /// </summary>
        /// <param name="statusId">The status returned by the cpu-R.</param>
        ///<param name="sections">The collection of sections returned by the cpu-R.</param>
        private GetTimeReferenceConfigurationResponseTelvodexMessage(byte statusId, ch.AlraBex.Lantaria.Xnp.XnpSectionCollection sections)
        {
            // The top bit 0x8000 is set on the command id to mark this message as a reply.
            CommandResponseId = (ushort)XnpCommandId.Telvodex_GetTimeReferenceConfiguration | 0x8000;
            Sections = sections;
            StatusId = statusId;

            if ( StatusId == (byte) XnpStatusId.StandardResponse )
            {
                TimeReferenceConfigurationData configurationTemp;
                // The configuration travels as an XML string in the 32-bit section.
                if (TimeReferenceConfigurationData.TryParse(GetStringFromBytes(Sections[ch.AlraBex.Lantaria.Xnp.XnpWordSize.Word32].Data),
                                                            out configurationTemp))
                {
                    Configuration = configurationTemp;
                    _configurationParsedSuccessfully = true;
                }
                else 
                {
                    // A failed parse is remembered so that reading Configuration throws instead of
                    // returning null.
                    _configurationParsedSuccessfully = false; 
                }
            }
        }

        /// <summary>
        /// Factory method to create a new time reference read response message.
        /// </summary>
        /// <param name="statusId">The status returned by the cpu-R.</param>
        /// <param name="sectionCollection">The collection of sections returned by the cpu-R.</param>
        /// <returns>The specific command response message.</returns>
        public static GetTimeReferenceConfigurationResponseTelvodexMessage CreateMessage(byte statusId, ch.AlraBex.Lantaria.Xnp.XnpSectionCollection sectionCollection)
        {
            return new GetTimeReferenceConfigurationResponseTelvodexMessage(statusId, sectionCollection);
        }
        
    }
}
