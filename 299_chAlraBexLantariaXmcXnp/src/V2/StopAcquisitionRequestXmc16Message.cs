namespace ch.AlraBex.Lantaria.Xmc.Xnp.V2
{
    /// <summary>
    /// Implementation of the stop acquisition request.
    /// </summary>
    public class StopAcquisitionRequestXmc16Message : Xmc16Message
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the StopAcquisitionRequestXmc16Message class.
        /// </summary>
        public StopAcquisitionRequestXmc16Message()
        {
            // 12291 is shared with StopAcquisitionResponseXmc16Message, which the factory builds
            // for replies. The request carries no sections.
            CommandResponseId = 12291;
            StatusId = 0;
        }

        #endregion
    }
}
