namespace ch.AlraBex.Lantaria.Xmc.Xnp.V1
{
    using ch.AlraBex.Lantaria.Xnp;
    using XnpErrorCode = ch.AlraBex.Lantaria.Xnp.XnpErrorCode;
    using ch.AlraBex.Lantaria.Xnp.V1;

    using XnpMessage = ch.AlraBex.Lantaria.Xnp.V1.XnpMessage;

    /// <summary>
    /// Implementation of the get card versions request.
    /// </summary>
    public class GetCardVersionsRequestXmc16Message : Xmc16Message
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the GetCardVersionsRequestXmc16Message class.
        /// </summary>
        private GetCardVersionsRequestXmc16Message(byte statusId, XnpSectionCollection sectionCollection)
        {
            CommandResponseId = 1;
            StatusId = 0;
            Sections = sectionCollection;
            // A reply status other than 0 means the card does not support this command, so
            // construction fails with notSupported.
            if (StatusId != statusId)
            {
                throw new XnpException(
                                       XnpErrorCode.UnsupportedCommand,
                                       "Get Card versions is not supported on card.",
                                       this);
            }
        }

        /// <summary>
        /// Initializes a new instance of the GetCardVersionsRequestXmc16Message class.
        /// </summary>
        public GetCardVersionsRequestXmc16Message()
        {
            CommandResponseId = 1;
            StatusId = 0;
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Creator used to return the get card versions request.
        /// </summary>
        /// <returns>Returns the get card versions request</returns>
        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            // Builds the message from received data; a non-zero status throws from the constructor
            // instead of returning a message.
            return new GetCardVersionsRequestXmc16Message(statusId, sectionCollection);
        }

        #endregion
    }
}
