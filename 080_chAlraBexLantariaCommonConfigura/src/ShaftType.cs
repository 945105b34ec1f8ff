namespace ch.AlraBex.Lantaria.Common.Configuration
{
    using System.ComponentModel;
    using ch.AlraBex.Lantaria.Converters;
    using ch.AlraBex.Lantaria.Localization;
    using ProcessingBlockTexts = ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks;

    /// <summary>
    /// The type of shaft.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum ShaftType
    {
        /// <summary>
        /// A single shaft.
        /// </summary>
        [LocalizedDisplayName(typeof(ProcessingBlockTexts), "SingleShaft")]
        SingleShaft = 1,

        /// <summary>
        /// A dual shaft.
        /// </summary>
        [LocalizedDisplayName(typeof(ProcessingBlockTexts), "DualShaft")]
        DualShaft = 2
    }
}
