 namespace ch.AlraBex.Lantaria.Dms.Xnp {

    /// <summary>
    /// Defines the status codes of the learning mode service.
    /// </summary>
    public enum Status : ushort {

        /// <summary>
        /// Device is already paired.
        /// </summary>
        AlreadyPaired = 0x1001,

        /// <summary>
        /// An LANTARIA node has an invalid configuration.
        /// </summary>
        InvalidConfiguration = 0x1002,

        /// <summary>
        /// An LANTARIA node has not been configured yet.
        /// </summary>
        NotConfigured = 0x1004,

        /// <summary>
        /// That data is asked which is unavailable
        /// </summary>
        AcquisitionNotStarted = 0x1005,

        /// <summary>
        /// Not Paired
        /// </summary>
        NotPaired = 0x1006,

        /// <summary>
        /// Data Not Available for getDangerStatistics
        /// </summary>
        DataNotAvailable = 0x2001,
    }
} 
