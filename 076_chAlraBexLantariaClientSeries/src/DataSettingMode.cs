namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines how the data items of a series are selected.
    /// </summary>
    public enum DataSettingMode
    {
        /// <summary>
        /// The last available value is used.
        /// </summary>
        LastValue = 0,

        /// <summary>
        /// A specific value is used.
        /// </summary>
        SpecificValue = 1,
    }
}
