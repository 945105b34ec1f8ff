namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Type of an <see cref="XmcInputChannelConfiguration"/>. Each value
    /// determines the transducer type that will be used to generate the signal
    /// for the XMC input channel.
    /// </summary>
    public enum XmcInputChannelType
    {
        /// <summary>
        /// Implicit values follow declaration order, so inserting a member shifts those after it.
        /// </summary>
        Tacho,
        Dynamic,
        Digital
    }
}
