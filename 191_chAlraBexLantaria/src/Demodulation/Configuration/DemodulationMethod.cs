using System.ComponentModel;
using ConverterAttribute = ch.AlraBex.Lantaria.Converters.EnumDisplayNameTypeConverter;
using DisplayName = ch.AlraBex.Lantaria.Localization.Packages.Demodulation.Demodulation;
namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
    /// <summary>
    /// Available demodulation methods
    /// </summary>
    [TypeConverter(typeof(ConverterAttribute))]
    public enum DemodulationMethod
    {
        /// <summary>
        /// Undefined
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayName), "DemodulationMethod_Undefined")]
        Undefined = 0,

        /// <summary>
        /// Hilbert transformation
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayName), "DemodulationMethod_HilbertTransform")]
        HilbertTransform = 1,

        /// <summary>
        /// Moving RMS
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayName), "DemodulationMethod_MovingRms")]
        MovingRms = 2,
    }
}
