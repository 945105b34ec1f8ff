namespace ch.AlraBex.Lantaria
{
    /// <summary>Defines the measurement mode of an XMC channel.</summary>
    public enum XmcMeasurementMode : byte
    {
        /// <summary>
        /// Zero is the default of the byte, so an unset mode reads as Unknown.
        /// </summary>
        Unknown = 0,
        Principal = 1,
        Auxiliary = 2,
        Direct = 3
    }
}
