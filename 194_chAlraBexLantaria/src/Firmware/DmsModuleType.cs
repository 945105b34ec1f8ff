namespace ch.AlraBex.Lantaria.Firmware
{
    /// <summary>
    /// This enumeration represents the type of a Dms module.
    /// </summary>
    public enum DmsModuleType : int
    {
        /// <summary>
        /// Unknown module type.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// Xtran module.
        /// </summary>
        Xtran = 0,
        /// <summary>
        /// Xmsi module.
        /// </summary>
        Xmsi = 1,
        /// <summary>
        /// Redbox module.
        /// </summary>
        Redbox = 3,
        /// <summary>
        /// Xstat module.
        /// </summary>
        Xstat = 4
    }
}
