/*
 * Lists analog output states; the type converter shows each state through the display name taken
 * from its localized resource entry.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView.AnalogOutputs
{
    [TypeConverter(typeof(ch.AlraBex.Lantaria.Converters.EnumDisplayNameTypeConverter))]
    public enum AnalogOutputStatus
    {
        /// <summary>
        /// Unknown is -1, so a default-initialized AnalogOutputStatus is ModuleNotOperational (0),
        /// not Unknown.
        /// </summary>
        [LocalizedDisplayName(typeof(AnalogOutput), nameof(AnalogOutput.Unknown))]
        Unknown = -1,

        [LocalizedDisplayName(typeof(AnalogOutput), nameof(AnalogOutput.ModuleNonOperational))]
        ModuleNotOperational = 0,

        [LocalizedDisplayName(typeof(AnalogOutput), nameof(AnalogOutput.Normal))]
        Normal = 1,

        [LocalizedDisplayName(typeof(AnalogOutput), nameof(AnalogOutput.BadDataQuality))]
        BadDataQuality = 2,
        [LocalizedDisplayName(typeof(AnalogOutput), nameof(AnalogOutput.ClippedOutputState))]
        OutputClipped = 3,
    }
}
