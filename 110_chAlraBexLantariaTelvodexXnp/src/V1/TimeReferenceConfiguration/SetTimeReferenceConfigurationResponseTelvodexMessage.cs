using ch.AlraBex.Lantaria.Xnp.V1;


namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TimeReferenceConfiguration
{
    /// <summary>
    /// Represent the cpu-R set time reference configuration response message.
    /// </summary>
    public class SetTimeReferenceConfigurationResponseTelvodexMessage : TelvodexMessage
    {
        /// <summary>
        /// Create a new cpu-R set time reference response message.
        /// </summary>
        /// <param name="statusId">The status returned by the cpu-R.</param>
        /// <param name="sections">The collection of sections returned by the cpu-R.</param>
        private SetTimeReferenceConfigurationResponseTelvodexMessage(byte statusId, ch.AlraBex.Lantaria.Xnp.XnpSectionCollection sections)
        {
            StatusId = statusId;
            Sections = sections;
            CommandResponseId = (ushort)XnpCommandId.Telvodex_SetTimeReferenceConfiguration | 0x8000;
        }

        /// <summary>
        /// Create a new cpu-R set time reference response message.
        /// </summary>
        public SetTimeReferenceConfigurationResponseTelvodexMessage()
        {
            CommandResponseId = (ushort)XnpCommandId.Telvodex_SetTimeReferenceConfiguration | 0x8000;
        }

        /// <summary>
        /// Factory method to create a new cpu-R set time reference response message.
        /// </summary>
        /// <param name="statusId">The status returned by the cpu-R.</param>
        /// <param name="sectionCollection">The collection of sections returned by the cpu-R.</param>
        /// <returns>The specific command response message.</returns>
        public static SetTimeReferenceConfigurationResponseTelvodexMessage CreateMessage(byte statusId, ch.AlraBex.Lantaria.Xnp.XnpSectionCollection sectionCollection)
        {
            return new SetTimeReferenceConfigurationResponseTelvodexMessage(statusId, sectionCollection);
        }
        
    }
}
