namespace ch.AlraBex.Lantaria.Common.Configuration
{
    using System.ComponentModel;
    using ch.AlraBex.Lantaria.Converters;
    using ch.AlraBex.Lantaria.Localization;
    using ShaftOrientationTexts = ch.AlraBex.Lantaria.Localization.Common.ShaftOrientation;

    /// <summary>
    /// The orientation of a shaft.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum ShaftOrientation : byte
    {
        /// <summary>
        /// The orientation is not applicable.
        /// </summary>
        [LocalizedDisplayName(typeof(ShaftOrientationTexts), "NotApplicable")]
        NotApplicable = 0,

        /// <summary>
        /// Vertical shaft.
        /// </summary>
        [LocalizedDisplayName(typeof(ShaftOrientationTexts), "Vertical")]
        Vertical = 1,

        /// <summary>
        /// Horizontal shaft.
        /// </summary>
        [LocalizedDisplayName(typeof(ShaftOrientationTexts), "Horizontal")]
        Horizontal = 2
    }
}
