namespace ch.AlraBex.Lantaria.Common.Configuration
{
    using System;
    using System.ComponentModel;
    using ch.AlraBex.Lantaria.Converters;
    using ch.AlraBex.Lantaria.Localization;
    using RotationDirectionTexts = ch.AlraBex.Lantaria.Localization.Common.RotationDirection;

    /// <summary>
    /// The rotation direction of a shaft.
    /// </summary>
    [Flags]
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum RotationDirection : byte
    {
        /// <summary>
        /// The rotation direction is not applicable.
        /// </summary>
        [LocalizedDisplayName(typeof(RotationDirectionTexts), "NotApplicable")]
        NotApplicable = 0,

        /// <summary>
        /// Clockwise rotation.
        /// </summary>
        [LocalizedDisplayName(typeof(RotationDirectionTexts), "Clockwise")]
        Clockwise = 1,

        /// <summary>
        /// Counter clockwise rotation.
        /// </summary>
        [LocalizedDisplayName(typeof(RotationDirectionTexts), "CounterClockwise")]
        CounterClockwise = 2,

        /// <summary>
        /// The rotation direction is unknown.
        /// </summary>
        [LocalizedDisplayName(typeof(RotationDirectionTexts), "Unknown")]
        Unknown = 4,

        /// <summary>
        /// Both rotation directions.
        /// </summary>
        [LocalizedDisplayName(typeof(RotationDirectionTexts), "Both")]
        Both = 3,

        /// <summary>
        /// The rotation direction of the machine train is used.
        /// </summary>
        [LocalizedDisplayName(typeof(RotationDirectionTexts), "UseMachineTrainRotationDirection")]
        InheritedRotationDirection = 5
    }
}
