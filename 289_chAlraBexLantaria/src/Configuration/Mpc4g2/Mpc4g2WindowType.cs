/*
 * Lists ten window functions with values 0 to 9. Each member's attribute ties it to a display
 * string in the Vm600 DataEntities resources, and the type carries the enum display-name type
 * converter. The numbers are fixed explicitly, so reordering the members does not change any
 * stored value.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// This enum is part of the configured mpc setting
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum Mpc4g2WindowType
    {
        /// <summary>
        /// Rectangular is 0, so a default or unset value means the rectangular window.
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.WindowType_Rectangular))]
        Rectangular = 0,

        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.WindowType_Hamming))]
        Hamming = 1,

        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.WindowType_Hanning))]
        Hanning = 2,

        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.WindowType_FlatTop))]
        FlatTop = 3,

        /// <summary>
        /// The Kaiser window appears three times, as values 4 to 6, once for each fixed alpha of 1,
        /// 5 and 10. The alpha is chosen by picking a member, not held as a separate number.
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.WindowType_Kaiser_Alpha_1))]
        KaiserAlpha1 = 4,

        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.WindowType_Kaiser_Alpha_5))]
        KaiserAlpha5 = 5,

        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.WindowType_Kaiser_Alpha_10))]
        KaiserAlpha10 = 6,

        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.WindowType_Blackman))]
        Blackman = 7,

        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.WindowType_BlackmanHarris))]
        BlackmanHarris = 8,

        /// <summary>
        /// TukeyAlpha5 is the last member at 9. Values run from 0 to 9 with no gaps, so a number
        /// below 0 or above 9 still casts but names no member.
        /// </summary>
        [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), nameof(Localization.Packages.Vm600.DataEntities.WindowType_TukeyAlpha5))]
        TukeyAlpha5 = 9
    }
}
