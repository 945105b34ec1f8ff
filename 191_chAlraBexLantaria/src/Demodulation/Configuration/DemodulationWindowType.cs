using System.ComponentModel;
using ConverterAttribute = ch.AlraBex.Lantaria.Converters.EnumDisplayNameTypeConverter;
using DisplayName = ch.AlraBex.Lantaria.Localization.Packages.Demodulation.Demodulation;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
    /// <summary>
    /// Possible values when selecting the demodulation window type
    /// </summary>
    [TypeConverter(typeof(ConverterAttribute))]
    public enum DemodulationWindowType : byte
    {
        /// <summary>
        /// Undefined window
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayName), @"WindowType_Undefined")]
        Undefined = 0,

        /// <summary>
        /// Rectangular window
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayName), @"WindowType_Rectangular")]
        Rectangular = 1,

        /// <summary>
        /// Hanning window
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayName), @"WindowType_Hanning")]
        Hanning = 2,

        /// <summary>
        /// Hamming window
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayName), @"WindowType_Hamming")]
        Hamming = 3,

        /// <summary>
        /// Flattop window
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayName), @"WindowType_Flattop")]
        Flattop = 4,

        /// <summary>
        /// Blackman window
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayName), @"WindowType_Blackman")]
        Blackman = 5,

        /// <summary>
        /// BlackmanHarris window
        /// </summary>
        [LocalizedDisplayName(typeof(DisplayName), @"WindowType_BlackmanHarris")]
        BlackmanHarris = 6
    }
}
