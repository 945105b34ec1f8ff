namespace ch.AlraBex.Lantaria.Common.Configuration
{
    using System;
    using System.ComponentModel;
    using ch.AlraBex.Lantaria.Converters;
    using ch.AlraBex.Lantaria.Localization;
    using ViewDirectionTexts = ch.AlraBex.Lantaria.Localization.Common.ViewDirection;

    /// <summary>
    /// The view direction along a machine train.
    /// </summary>
    [Flags]
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum ViewDirection : byte
    {
        /// <summary>
        /// The view direction is not applicable.
        /// </summary>
        [LocalizedDisplayName(typeof(ViewDirectionTexts), "NotApplicable")]
        NotApplicable = 0,

        /// <summary>
        /// Viewed from the driver to the driven side.
        /// </summary>
        [LocalizedDisplayName(typeof(ViewDirectionTexts), "DriverToDriven")]
        DriverToDriven = 1,

        /// <summary>
        /// Viewed from the driven to the driver side.
        /// </summary>
        [LocalizedDisplayName(typeof(ViewDirectionTexts), "DrivenToDriver")]
        DrivenToDriver = 2,

        /// <summary>
        /// Both view directions.
        /// </summary>
        [LocalizedDisplayName(typeof(ViewDirectionTexts), "Both")]
        Both = 3
    }
}
