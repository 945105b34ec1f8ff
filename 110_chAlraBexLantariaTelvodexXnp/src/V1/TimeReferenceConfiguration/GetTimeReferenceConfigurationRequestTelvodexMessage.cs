using ch.AlraBex.Lantaria.Xnp.V1;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TimeReferenceConfiguration
{
    /// <summary>
    /// Time reference for the cpu-R can be one of the following: NTP, Manual, LocalClock.
    /// This message is used to retrieve the time reference currently used for the cpu-R.
    /// </summary>
    public class GetTimeReferenceConfigurationRequestTelvodexMessage : TelvodexMessage
    {
        /// <summary>
        /// Creates a time reference read request message.
        /// </summary>
        public GetTimeReferenceConfigurationRequestTelvodexMessage()
        {
            // An outgoing read request has status 0 and no sections.
            CommandResponseId = (ushort)XnpCommandId.Telvodex_GetTimeReferenceConfiguration;
            StatusId = 0;
        }

        /// <summary>
        /// Creates a time reference read request message from received sections.
        /// </summary>
        /// <param name="statusId">The status of the received message.</param>
        /// <param name="sections">The collection of sections of the received message.</param>
        private GetTimeReferenceConfigurationRequestTelvodexMessage(byte statusId, ch.AlraBex.Lantaria.Xnp.XnpSectionCollection sections)
        {
            Sections = sections;

            CommandResponseId = (ushort)XnpCommandId.Telvodex_GetTimeReferenceConfiguration;
            StatusId = 0;

            // The status is compared after StatusId is set to 0, so this checks the received
            // status against the expected 0.
            if (StatusId != statusId)
            {
                throw new ch.AlraBex.Lantaria.Xnp.XnpException(ch.AlraBex.Lantaria.Xnp.XnpErrorCode.ErrorReceivingResponse, "Message StatusId is not Expected Status", this);
            }
        }

        /// <summary>
        /// Factory method to create a new time reference read request message.
        /// </summary>
        /// <param name="statusId">The status of the received message.</param>
        /// <param name="sectionCollection">The collection of sections of the received message.</param>
        /// <returns>The specific command request message.</returns>
        public static XnpMessage CreateMessage(byte statusId, ch.AlraBex.Lantaria.Xnp.XnpSectionCollection sectionCollection)
        {
            return new GetTimeReferenceConfigurationRequestTelvodexMessage(statusId, sectionCollection);
        }
    }
}
