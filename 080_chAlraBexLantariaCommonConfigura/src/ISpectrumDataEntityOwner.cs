namespace ch.AlraBex.Lantaria.Common.Configuration
{
    /// <summary>
    /// Defines an element owning spectrum data entities.
    /// </summary>
    public interface ISpectrumDataEntityOwner
    {
        /// <summary>
        /// Gets or sets the number of spectrum lines.
        /// </summary>
        int LineCount { get; set; }
    }
}
