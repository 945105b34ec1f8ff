namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    /// <summary>
    /// Type of the extraction. Each value (except <code>Channel</code>) determines what widgets this extraction
    /// offers and what data are provided. There can be multiple extraction types offered by the same XMC board.
    /// Combinations of extraction type and some extraction specific parameters may not allowed, because
    /// there can be not valid for particular XMC type. This depends on the XMC type and is checked during module
    /// configuration transactions.
    /// </summary>
    public enum XmcExtractionType : int
    {
        /// <summary>
        /// Values are explicit, so members keep their numbers if the order changes; a new type
        /// needs an unused number.
        /// </summary>
        FrequencyDomain = 0,
        Demodulation = 1,
        TimeDomain = 2,
        Speed = 3,
        Dc = 4,
    }
}
