/*
 * Defines three spectrum averaging methods, RMS, peak hold and mean. Each member's attribute links
 * it to a display string in the Vm600 DataEntities resources, and the type carries the enum
 * display-name type converter.
 */
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum Mpc4g2SpectrumAveragingMethod
    {
        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.SpectrumAveragingMethod_Rms))]
        RMS = 0,

        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.SpectrumAveragingMethod_PeakHold))]
        PeakHold = 1,

        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.SpectrumAveragingMethod_Mean))]
        Mean = 2,
    }
}
