namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// The rotation direction mode of a shaft.
    /// </summary>
    public enum ShaftRotationDirectionMode : byte
    {
        /// <summary>
        /// The mode is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The shaft rotates in a fixed direction.
        /// </summary>
        Fixed = 1,

        /// <summary>
        /// The shaft may rotate in both directions.
        /// </summary>
        Reversible = 2
    }
}
