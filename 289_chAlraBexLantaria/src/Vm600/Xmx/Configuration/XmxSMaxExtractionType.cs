/*
 * Lists the ways the SMax value may be extracted, each shown to users under a localized name found
 * by EnumDisplayNameTypeConverter.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Converters;
using XmxResources = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Xmx;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// Extraction type of the SMax value.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum XmxSMaxExtractionType
    {
        /// <summary>
        /// TriggeredPeak is 0, so it is the enum's default value.
        /// </summary>
        [LocalizedDisplayName(typeof(XmxResources), "XmxSMaxExtractionType_TriggeredPeak")]
        TriggeredPeak = 0,

        [LocalizedDisplayName(typeof(XmxResources), "XmxSMaxExtractionType_TruePeak")]
        TruePeak = 1,
    }
}
