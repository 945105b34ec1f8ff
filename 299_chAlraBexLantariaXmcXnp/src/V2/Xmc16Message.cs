/*
 * Base type for the Xmc16 request and response messages, adding no members to the V2 XnpMessage.
 */
namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    using ch.AlraBex.Lantaria.Xnp;
    using ch.AlraBex.Lantaria.Xnp.V2;

    using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

    /// <summary>
    /// The Xmc16 message.
    /// </summary>
    public class Xmc16Message : XnpMessage
    {
        #region Constructors

        /// <summary>
        /// Passes the received sections to the base message.
        /// </summary>
        public Xmc16Message(XnpSectionCollection sectionCollection)
            : base(sectionCollection)
        {
        }

        public Xmc16Message()
        {
        }

        #endregion
    }
}
