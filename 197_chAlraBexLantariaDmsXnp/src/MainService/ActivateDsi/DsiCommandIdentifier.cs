namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.ActivateDsi {

    /// <summary>
    /// Defines the possible values for the command identifier for the ActivateDsi function.
    /// </summary>
    public enum DsiCommandIdentifier : byte {

        /// <summary>
        /// Specifies that this is a command for trip multiply
        /// </summary>
        TripMultiply = 0x00,

        /// <summary>
        /// Specifies that this is a command for alarm bypass
        /// </summary>
        AlarmBypass = 0x01,

        /// <summary>
        /// Specifies that this is a command for alarm reset
        /// </summary>
        AlarmReset = 0x02,

        /// <summary>
        /// Specifies that this is a command which one command for several DSI commands
        /// </summary>
        MultiPurpose = 0x03,
    }
} 
