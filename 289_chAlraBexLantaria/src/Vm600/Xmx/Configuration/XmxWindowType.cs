/*
 * Lists the window types applied before a spectrum is computed, each shown under a localized name
 * from the DataEntities resources via EnumDisplayNameTypeConverter.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Converters;
using DataEntitiesResources = ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// Window type applied before the spectrum computation.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum XmxWindowType
    {
        /// <summary>
        /// Rectangular is 0 and so the default; resource keys are WindowType_ plus the member name.
        /// </summary>
        [LocalizedDisplayName(typeof(DataEntitiesResources), "WindowType_Rectangular")]
        Rectangular = 0,

        [LocalizedDisplayName(typeof(DataEntitiesResources), "WindowType_Hamming")]
        Hamming = 1,

        [LocalizedDisplayName(typeof(DataEntitiesResources), "WindowType_Hanning")]
        Hanning = 2,

        [LocalizedDisplayName(typeof(DataEntitiesResources), "WindowType_FlatTop")]
        FlatTop = 3,

        [LocalizedDisplayName(typeof(DataEntitiesResources), "WindowType_Blackman")]
        Blackman = 4,

        /// <summary>
        /// BlackmanHarris is 5, the highest value; the numbers run 0 to 5 without gaps.
        /// </summary>
        [LocalizedDisplayName(typeof(DataEntitiesResources), "WindowType_BlackmanHarris")]
        BlackmanHarris = 5,
    }
}
