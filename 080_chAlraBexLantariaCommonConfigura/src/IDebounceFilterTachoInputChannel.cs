namespace ch.AlraBex.Lantaria.Common.Configuration
{
    using System.ComponentModel;

    /// <summary>
    /// Defines capabilities of a channel providing debounce filtering for tacho pulses.
    /// </summary>
    public interface IDebounceFilterTachoInputChannel : INotifyPropertyChanged, IPulseRevolutionOwner
    {
        /// <summary>
        /// Gets or sets a value indicating whether debounce filter is enabled.
        /// </summary>
        bool IsDebounceFilterEnabled { get; set; }

        /// <summary>
        /// Gets or sets the shaft circumference (or distance between the tacho sensor and the rotating notch at the measured shaft).
        /// </summary>
        PhysicalValue ShaftCircumference { get; set; }

        /// <summary>
        /// Gets or sets the shaft projection or notch length (which is proximity tacho sensor dependent).
        /// </summary>
        PhysicalValue ShaftProjectionOrNotchLength { get; set; }

        /// <summary>
        /// Gets or sets the fastest rotating speed measurable by the tacho pulse per revolutions input provider.
        /// </summary>
        PhysicalValue FastestMeasurableSpeed { get; set; }

        /// <summary>
        /// Gets the debounce time related to the <see cref="ShaftCircumference"/>, <see cref="ShaftProjectionOrNotchLength"/> and <see cref="FastestMeasurableSpeed"/> settings.
        /// </summary>
        PhysicalValue DebounceTime { get; }
    }
}
