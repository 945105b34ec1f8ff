/*
 * Lists spectrum averaging methods in a byte-sized enum, with display names from the DataEntities
 * resource package through EnumDisplayNameTypeConverter.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Converters;
using DataEntitiesResources = ch.AlraBex.Lantaria.Localization.Packages.Vm600.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    /// <summary>
    /// Averaging method of a spectrum.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum XmxSpectrumAveragingMethod : byte
    {
        /// <summary>
        /// None is 0, the default of the enum, so an unset field reads as None.
        /// </summary>
        [LocalizedDisplayName(typeof(DataEntitiesResources), "SpectrumAveragingMethod_None")]
        None = 0,

        [LocalizedDisplayName(typeof(DataEntitiesResources), "SpectrumAveragingMethod_Mean")]
        Mean = 1,

        [LocalizedDisplayName(typeof(DataEntitiesResources), "SpectrumAveragingMethod_Rms")]
        Rms = 2,

        [LocalizedDisplayName(typeof(DataEntitiesResources), "SpectrumAveragingMethod_PeakHold")]
        PeakHold = 3,
    }
}
