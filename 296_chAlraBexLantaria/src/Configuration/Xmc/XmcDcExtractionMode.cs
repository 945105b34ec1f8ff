namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>Types of raw value conversion available for Direct Channels</summary>
    public enum XmcDcExtractionMode : byte
    {
        /// <summary>
        /// Zero is the default of the byte, so conversion defaults to ElectricalValue.
        /// </summary>
        ElectricalValue = 0,
        PhysicalValue = 1
    }
}
