namespace ch.AlraBex.Lantaria.Common.Configuration
{
    using System.ComponentModel;
    using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

    /// <summary>
    /// An entity having own <see cref="ISamplingSettings"/>.
    /// </summary>
    public interface ISamplingSettingsOwner : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets the sampling settings.
        /// </summary>
        ISamplingSettings Sampling { get; }
    }
}
