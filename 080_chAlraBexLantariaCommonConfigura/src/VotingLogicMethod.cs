namespace ch.AlraBex.Lantaria.Common.Configuration
{
    using System.ComponentModel;
    using ch.AlraBex.Lantaria.Converters;
    using ch.AlraBex.Lantaria.Localization;
    using ProcessingBlockTexts = ch.AlraBex.Lantaria.Localization.Packages.Vm600.ProcessingBlocks;

    /// <summary>
    /// The voting logic method.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum VotingLogicMethod
    {
        /// <summary>
        /// One out of two.
        /// </summary>
        [LocalizedDisplayName(typeof(ProcessingBlockTexts), "VotingLogic1oo2")]
        Method1oo2 = 1,

        /// <summary>
        /// Two out of two.
        /// </summary>
        [LocalizedDisplayName(typeof(ProcessingBlockTexts), "VotingLogic2oo2")]
        Method2oo2 = 2,

        Average = 3
    }
}
