using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Rectifiers;

namespace Lantaria.Configurators.Common.Measurements
{
    /// <summary>
    /// Defines a time domain measurement image
    /// </summary>
    public class TimeDomainMeasurementImage
    {
        /// <summary>
        /// The rectifier group definition linked with the time domain measurement image
        /// </summary>
        private readonly RectifierGroupDefinition _rectifierGroupDefinition;
        /// <summary>
        /// Whether the time steps are displayed or not
        /// </summary>
        private readonly bool _displayTimeRange;

        #region Public properties

        /// <summary>
        /// Gets the image path of a time domain measurement
        /// </summary>
        public string ImagePath { get; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeDomainMeasurementImage"/> class.
        /// </summary>
        /// <param name="imagePath"> The time domain measurement image path associated to the built time domain measurement image</param>
        /// <param name="rectifierGroupDefinition">The rectifier group definition linked with the rectifier</param>
        /// <param name="displayTimeRange">Whether the time steps are displayed or not</param>
        public TimeDomainMeasurementImage(string imagePath, RectifierGroupDefinition rectifierGroupDefinition, bool displayTimeRange)
        {
            // The group definition and time-range flag together form the key that IsApplicable
            // compares against.
            _rectifierGroupDefinition = rectifierGroupDefinition;
            ImagePath = imagePath;
            _displayTimeRange = displayTimeRange;
        }

        #endregion       
        
        #region Public methods

        /// <summary>
        /// Whether this rectifier definition is compatible or not with time domain measurement image
         /// </summary>
        /// <param name="rectifier">The rectifier definition to compare</param>
        /// <param name="displayTimeRange">Whether the time steps are displayed or not</param>
        /// <returns>True if compatible else false</returns>
        public bool IsApplicable(Rectifier rectifier , bool displayTimeRange)
        {
            // A null rectifier yields a null group, which this definition does not equal, so no
            // image matches it. Both the rectifier group and the time-range flag must match; an
            // image for the same group but the other time-range setting is not applicable.
            return _rectifierGroupDefinition.Equals(rectifier?.Definition.Group) && _displayTimeRange == displayTimeRange;
        }

        #endregion
    }
}
