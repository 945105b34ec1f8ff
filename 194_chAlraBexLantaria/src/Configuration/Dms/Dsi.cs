namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Describes the available elements of the DmsSharedData interface.
    /// </summary>
    public enum Dsi : byte
    {
        /// <summary>
        /// Value indicating that the protection should be tripped at multiply the SIL2 dangerous alarms.
        /// </summary>
        [EnumMember]
        TripMultiply = 0,

        /// <summary>
        /// Value indicating that the Ai module should set the alarm bypass status to on.
        /// </summary>
        [EnumMember]
        AlarmBypass = 1,

        /// <summary>
        /// Value indicating that the Ai module should reset the alarm condition.
        /// </summary>
        [EnumMember]
        AlarmReset = 2,

        /// <summary>
        /// For use in a user-defined software.
        /// </summary>
        [EnumMember]
        MultiPurpose = 3,

        /// <summary>
        /// The byte underlying type limits values to 0..255; the explicit numbers keep each
        /// member's stored value fixed when members are added or reordered.
        /// </summary>
        [EnumMember]
        ValidDataNotPrecise = 4,

        [EnumMember]
        AlarmProcessEnabled = 5,

        /// <summary>
        /// The last member has no trailing comma; a new member needs one added here.
        /// </summary>
        [EnumMember]
        BypassExpired = 6
    }
}
