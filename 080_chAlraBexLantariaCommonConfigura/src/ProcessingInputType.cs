namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// The number of inputs a processing takes.
    /// </summary>
    public enum ProcessingInputType
    {
        /// <summary>
        /// A single input.
        /// </summary>
        Single = 1,

        /// <summary>
        /// Two inputs.
        /// </summary>
        Dual = 2,

        /// <summary>
        /// Multiple inputs.
        /// </summary>
        Multiple = 255
    }
}
