namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    using System;

    using ch.AlraBex.Lantaria.Resources;
    using ch.AlraBex.Lantaria.Xnp;
    using ch.AlraBex.Lantaria.Xnp.V2;

    using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

    /// <summary>
    /// Implementation of the set configuration extended response.
    /// </summary>
    public partial class SetConfigurationExtendedResponseXmc16Message : Xmc16Message
    {
        #region Fields

        /// <summary>
        /// The invalid configuration message.
        /// </summary>
        private string _invalidConfigurationMessage;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Invalid Configuration Message from the response, if present.
        /// </summary>
        public string InvalidConfigurationMessage
        {
            get
            {
                // 4098 is the only status for which the invalid-configuration text is defined;
                // reading it under any other status throws.
                if (StatusId == 4098)
                {
                    return _invalidConfigurationMessage;
                }

                throw new InvalidOperationException(XmcResourceParser
                    .GetString(SetConfigurationExtendedResponseXmc16Message.ExceptionMessage));
            }

            private set => _invalidConfigurationMessage = value;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SetConfigurationExtendedResponseXmc16Message class.
        /// </summary>
        public SetConfigurationExtendedResponseXmc16Message(
            bool hasMoreFragment,
            ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            // Starts as empty so the property returns an empty string when status 4098 arrives
            // without a Word8 section.
            _invalidConfigurationMessage = string.Empty;
            // Must match the request id 12294 and the key used in Xmc16MessageFactory.
            CommandResponseId = 12294;

            // The text is read only when the status is 4098 and a Word8 section is present, so a
            // missing section never throws here.
            if (StatusId == 4098
                && Sections.Contains(XnpWordSize.Word8))
            {
                InvalidConfigurationMessage = XnpMessage.GetStringFromBytes(Sections[XnpWordSize.Word8].Data, true);
            }
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Creator used to return a set configuration extended response.
        /// </summary>
        /// <returns>Returns the set configuration extended response</returns>
        public static XnpMessage CreateMessage(
            bool hasMoreFragment,
            ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            // This signature matches the builder delegate registered under 12294 in
            // Xmc16MessageFactory.
            return new SetConfigurationExtendedResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
        }

        #endregion
    }
}
