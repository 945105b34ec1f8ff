namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    using System.Text;

    using ch.AlraBex.Lantaria.Xnp;

    /// <summary>
    /// Implementation of the set configuration request.
    /// </summary>
    public class SetConfigurationRequestXmc16Message : Xmc16Message
    {
        /// <summary>
        /// Initializes a new instance of the SetConfigurationRequestXmc16Message class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public SetConfigurationRequestXmc16Message(string configuration)
        {
            // 12290 is paired with SetConfigurationResponseXmc16Message in the response factory.
            // The configuration is sent as raw UTF-8 in one Word8 section.
            CommandResponseId = 12290;
            StatusId = 0;
            Sections.Add(new XnpSection(XnpWordSize.Word8, Encoding.UTF8.GetBytes(configuration)));
        }
    }
}
