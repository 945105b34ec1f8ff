namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    using ch.AlraBex.Lantaria.Xnp;
    using ch.AlraBex.Lantaria.Xnp.V2;

    using XnpMessage = ch.AlraBex.Lantaria.Xnp.V2.XnpMessage;

    /// <summary>
    /// Implementation of the stop acquisition response.
    /// </summary>
    public class StopAcquisitionResponseXmc16Message : Xmc16Message
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the StopAcquisitionResponseXmc16Message class.
        /// </summary>
        public StopAcquisitionResponseXmc16Message(
            bool hasMoreFragment,
            ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            // The stop response carries no payload of its own; the sections are kept as received,
            // and only the status tells success.
            HasMoreFragment = hasMoreFragment;
            StatusId = statusId;
            Sections = sectionCollection;
            // Must equal 12291, the key this class is registered under in the response factory.
            CommandResponseId = 12291;
        }

        #endregion

        #region Public Static Methods

        /// <summary>
        /// Creator used to return a stop acquisition response.
        /// </summary>
        /// <returns>Returns the stop acquisition response</returns>
        public static XnpMessage CreateMessage(
            bool hasMoreFragment,
            ushort statusId,
            XnpSectionCollection sectionCollection)
        {
            // This signature matches the builder delegate registered under 12291 in the response
            // factory.
            return new StopAcquisitionResponseXmc16Message(hasMoreFragment, statusId, sectionCollection);
        }

        #endregion
    }
}
