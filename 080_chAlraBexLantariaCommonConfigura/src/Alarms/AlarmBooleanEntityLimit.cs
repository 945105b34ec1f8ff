namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    using System.ComponentModel;
    using ch.AlraBex.Lantaria.Converters;
    using ch.AlraBex.Lantaria.Localization;
    using ch.AlraBex.Lantaria.Localization.Packages.Common;

    /// <summary>
    ///   An alarm entity limit.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum AlarmBooleanEntityLimit : byte
    {
        /// <summary>
        ///   A alarm entity has -danger not set- limit violation.
        ///   Limit is between [-AlertMinusLimit, -DangerMinusLimit].
        /// </summary>
        [LocalizedDisplayName(typeof (Alarms), "DangerMinus")]
        DangerMinusLimit = 0,

        /// <summary>
        /// A alarm entity has -alert not set- limit violation.
        ///   Limit is between [-OutOfRangeMinusLimit, -AlertMinusLimit].
        /// </summary>
        [LocalizedDisplayName(typeof (Alarms), "AlertMinus")]
        AlertMinusLimit = 1,

        /// <summary>
        /// A alarm entity has -alert not set- limit violation.
        ///   Limit is between [AlertMinusLimit, AlertPlusLimit].
        /// </summary>
        [LocalizedDisplayName(typeof (Alarms), "AlertPlus")]
        AlertPlusLimit = 2,
        
        /// <summary>
        /// A alarm entity has -danger set- limit violation.
        ///   Limit is between [DangerMinusLimit, DangerPlusLimit].
        /// </summary>
        [LocalizedDisplayName(typeof (Alarms), "DangerPlus")]
        DangerPlusLimit = 3,

        /// <summary>
        /// A alarm entity have normal entity limit - that means no limit violation.
        /// </summary>
        [LocalizedDisplayName(typeof (Alarms), "Normal")]
        NormalLimit = 4,

        /// <summary>
        /// A alarm entity has minus out of range limit violation.
        ///   Limit is between [-OutOfRangePlusLimit, -DangerMinusLimit].
        /// </summary>
        [LocalizedDisplayName(typeof (Alarms), "OutOfRangeMinus")]
        OutOfRangeMinusLimit = 5,

        /// <summary>
        /// A alarm entity has a plus out of range limit violation.
        ///   Limit is between [-DangerPlusLimit, OutOfRangePlusLimit].
        /// </summary>
        [LocalizedDisplayName(typeof (Alarms), "OutOfRangePlus")]
        OutOfRangePlusLimit = 6,

        /// <summary>
        ///   A alarm entity has minus information limit violation.
        ///   Limit is between [-AlertMinusLimit, -InformationMinusLimit].
        /// </summary>
        [LocalizedDisplayName(typeof (Alarms), "InformationMinus")]
        InformationMinusLimit = 7,

        /// <summary>
        ///   A alarm entity has plus information limit violation.
        ///   Limit is between [InformationPlusLimit, AlertPlusLimit].
        /// </summary>
        [LocalizedDisplayName(typeof (Alarms), "InformationPlus")]
        InformationPlusLimit = 8,

        InhibitedDanger = 9,

        InhibitedDown = 10,

        Down = 11,

        Alert = 12,

        Detect = 13,

        MaxMin = 14,

        Higher = 15,

        HigherOrEqual = 16,

        HigherOrLower = 17,

        Lower = 18,

        LowerOrEqual = 19
    }
}
