namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// The base of the units of a reversible shaft.
    /// </summary>
    public enum ShaftReversibleUnitBase : byte
    {
        /// <summary>
        /// The base is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Zero based.
        /// </summary>
        ZeroBased = 1,

        /// <summary>
        /// One based.
        /// </summary>
        OneBased = 2
    }
}
