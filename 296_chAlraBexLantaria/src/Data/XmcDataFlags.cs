namespace ch.AlraBex.Lantaria.Data
{
    /// <summary>
    /// Provides information about the status of the channel.
    /// Flags are there to assist a measurement station operator to take informed actions.
    /// Additional flags and statuses might be provided in future version.
    /// </summary>
    [System.Flags]
    public enum XmcDataFlags : uint
    {
        /// <summary>
        /// Undefined flag
        /// </summary>
        None = 0,

        /// <summary>
        /// Sat: signal is saturated or overloaded.
        /// </summary>
        Sat = 1,

        /// <summary>
        /// Risat: Risk of analog overload
        /// </summary>
        Risat = 2,
        
        /// <summary>
        /// MSC: measurement speed is coherent, error between measurement speed and ideal coherent speed is less than +-1/64 bin ;  
        /// </summary>
        Msc=16,

        /// <summary>
        /// (TEDGE): edge detected at least once every 128 tacho periods in the past second;
        /// </summary>
        Tedge=32,

        /// <summary>
        /// OORH: electric value is above 50V;
        /// </summary>
        Oorh = 8,

        /// <summary>
        /// OORL: Electric value is below -50V;
        /// </summary>
        Oorl = 4,

        /// <summary>
        /// (EODNA):	Electrical oversaturation;
        /// </summary>
        Eodna = 4194304,

        /// <summary>
        /// (EOAS): Electrical	oversaturation	risk;
        /// </summary>
        Eoas = 2097152,

        /// <summary>
        /// (DSYNC): all pairs of tacho and dynamic inputs are synchronized within a tolerance window of 100us when sample clock is 51.2kHz (+-2.5% when sample clock is at 20.48kHz);
        /// </summary>
        Dsync = 1024,

        /// <summary>
        /// (IDNA): associated hardware or software channel in the electrical and physical domain are not available or not yet initialized.
        /// </summary>
        Idna = 2048,

        /// <summary>
        /// DAS: the channel's data are summarized, when for example just a subset of modes are shown.  Note since factory software does not deal with mode, this will be provided for audit and reporting use.
        /// These three flags (<see cref="Das"/>, <see cref="Dase"/>, <see cref="Midme"/>) are used together to flag the frequency information of a channel 
        /// and both are included in the normal status. If these flags are set, it generally means there are an extensive list of mode(s) that are not reported;
        /// </summary>
        Das = 1048576,

        /// <summary>
        /// DASE: the channel's data are  summarized with modes extrapolated below 1Hz or above 40kHz.
        /// These three flags (<see cref="Das"/>, <see cref="Dase"/>, <see cref="Midme"/>) are used together to flag the frequency information of a channel 
        /// and both are included in the normal status. If these flags are set, it generally means there are an extensive list of mode(s) that are not reported;
        /// </summary>
        Dase = 524288,

        /// <summary>
        /// MIDME: Modes of At Least One Docked Enabled Extraction are Missing.  It is suggested to configure modes.
        /// These three flags (<see cref="Das"/>, <see cref="Dase"/>, <see cref="Midme"/>) are used together to flag the frequency information of a channel 
        /// and both are included in the normal status. If these flags are set, it generally means there are an extensive list of mode(s) that are not reported;
        /// </summary>
        Midme = 262144,

        /// <summary>
        /// ASSOCF: the channel's data can be associated to an outer loop;  Intended for Pattern Recognition.
        /// </summary>
        Assocf = 131072,

        /// <summary>
        /// SOCF: the channel's processor in the Measurement channel can't process all the channel likely because of insufficient resources.
        /// </summary>
        Socf = 65536,

        /// <summary>
        /// OOR: global flag not present in real output;  It would indicate that the value is out of scale, but currently we provide the saturation (SAT) flag exclusively.
        /// </summary>
        OutOfScale = 268435456
    }
}
