using ch.AlraBex.Lantaria.Xnp.V1;

namespace ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TimeReferenceConfiguration
{
    /// <summary>
    /// Represent the set time reference configuration request message.
    /// </summary>
    public class SetTimeReferenceConfigurationRequestTelvodexMessage : TelvodexMessage
    {

        /// <summary>
        /// Create a new set time reference request message from received sections.
        /// </summary>
        /// <param name="statusId">The status of the received message.</param>
        /// <param name="sections">The collection of sections of the received message.</param>
        private SetTimeReferenceConfigurationRequestTelvodexMessage(byte statusId, ch.AlraBex.Lantaria.Xnp.XnpSectionCollection sections)
        {
           
            StatusId = statusId;
            Sections = sections;
            CommandResponseId = (ushort)XnpCommandId.Telvodex_SetTimeReferenceConfiguration;
        }

        /// <summary>
        /// Create a new set time reference request message.
        /// </summary>
        /// <param name="configuration">The configuration for the cpu-R</param>
        public SetTimeReferenceConfigurationRequestTelvodexMessage(TimeReferenceConfigurationData configuration)
        {
            CommandResponseId = (ushort)XnpCommandId.Telvodex_SetTimeReferenceConfiguration;
            StatusId = 0;
          
            string configurationString = configuration.ToXmlString();

            Sections.Add(new ch.AlraBex.Lantaria.Xnp.XnpSection(ch.AlraBex.Lantaria.Xnp.XnpWordSize.Word32, GetBytesFromString(configurationString)));
        }

        /// <summary>
        /// Factory method to create a new set time reference request message.
        /// </summary>
        /// <param name="statusId">The status of the received message.</param>
        /// <param name="sectionCollection">The collection of sections of the received message.</param>
        /// <returns>The specific command request message.</returns>
        public static XnpMessage CreateMessage(byte statusId, ch.AlraBex.Lantaria.Xnp.XnpSectionCollection sectionCollection)
        {
            return new SetTimeReferenceConfigurationRequestTelvodexMessage(statusId, sectionCollection);
        }
        
    }
}
