namespace ch.AlraBex.Lantaria.Common.Configuration
{
    using System.ComponentModel;
    using ch.AlraBex.Lantaria.Converters;
    using ch.AlraBex.Lantaria.Localization;
    using ProcessingBlockTexts = ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks;

    /// <summary>
    /// The sampling mode of a processing.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum SamplingMode
    {
        /// <summary>
        /// Sampling at a fixed frequency.
        /// </summary>
        [LocalizedDisplayName(typeof(ProcessingBlockTexts), "FixedFrequency")]
        FixedFrequency = 1,

        /// <summary>
        /// Sampling tracked to the rotating speed.
        /// </summary>
        [LocalizedDisplayName(typeof(ProcessingBlockTexts), "OrderTracking")]
        OrderTracked = 2,

        LowPass = 3,

        ConstantBandwidth = 4,

        Automatic = 5,

        HighSpeed = 6,
        OPO = 7
    }
}
