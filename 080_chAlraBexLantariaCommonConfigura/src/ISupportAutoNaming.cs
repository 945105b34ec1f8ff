namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// A control for user to indicate whether it wants to support auto naming or not.
    /// </summary>
    public interface ISupportAutoNaming
    {
        /// <summary>
        ///   Gets or sets a value indicating whether this instance is auto naming.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is auto naming; otherwise, <c>false</c>.
        /// </value>
        bool IsAutoNaming { get; set; }

        /// <summary>
        /// Returns the default name of the node specified by the current value of its settings.
        /// </summary>
        /// <returns>
        /// The default name for the current node.
        /// </returns>
        string GetDefaultName();

        /// <summary>
        /// Resets the name to its default name.
        /// </summary>
        void ResetToDefaultName();
    }
}
