namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    using System;

    using ch.AlraBex.Lantaria.Resources;
    using ch.AlraBex.Lantaria.Xnp;
    using ch.AlraBex.Lantaria.Xnp.V2;

    using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

    /// <summary>
    /// Implementation of the set configuration response.
    /// </summary>
    public partial class SetConfigurationResponseXmc16Message : Xmc16Message
    {
        #region Fields

        /// <summary>
        /// The invalid configuration message.
        /// </summary>
        private string m_invalidConfigurationMessage;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Invalid Configuration Message from the response, if present.
        /// </summary>
        public string InvalidConfigurationMessage
        {
            get
            {
                // The text is only meaningful for status 4098; other statuses throw so callers
                // cannot mistake an empty string for a rejection reason.
                if (StatusId == 4098)
                {
                    return this.m_invalidConfigurationMessage;
                }

                throw new InvalidOperationException(XmcResourceParser
                    .GetString(SetConfigurationResponseXmc16Message.MessageException));
            }

            private set => this.m_invalidConfigurationMessage = value;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SetConfigurationResponseXmc16Message"/> class.
        /// </summary>
        public SetConfigurationResponseXmc16Message(
            bool hasMoreFragment,
            ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            // Empty by default, so a 4098 response that lacks a Word8 section still yields a
            // string.
            this.m_invalidConfigurationMessage = string.Empty;
            // Must equal the request id 12290 so that the factory routes responses to this class.
            CommandResponseId = 12290;

            // Both conditions are required; indexing Sections without the Contains check would
            // fail on a response that carries no text.
            if (StatusId == 4098
                && Sections.Contains(XnpWordSize.Word8))
            {
                InvalidConfigurationMessage = XnpMessage.GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true);
            }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Creator used to return a set configuration response.
        /// </summary>
        /// <returns>Returns the set configuration response</returns>
        public static XnpMessage CreateMessage(
            bool hasMoreFragment,
            ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            // Registered under 12290 as the builder for set configuration responses.
            return new SetConfigurationResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
        }

        #endregion
    }
}
