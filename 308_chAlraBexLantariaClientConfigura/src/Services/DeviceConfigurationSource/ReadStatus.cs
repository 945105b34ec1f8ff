namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Services.DeviceConfigurationSource
{
    /// <summary>
    /// Result of the checking the status of a device
    /// </summary>
    public enum ReadStatus
    {
        /// <summary>
        /// Begin updating 
        /// </summary>
        Begin,

        /// <summary>
        /// Update completed succesfully
        /// </summary>
        Success,

        /// <summary>
        /// An error occurred while updating
        /// </summary>
        Error
    }
}
