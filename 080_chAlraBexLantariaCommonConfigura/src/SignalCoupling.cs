namespace ch.AlraBex.Lantaria.Common.Configuration
{
    using System;
    using System.ComponentModel;
    using ch.AlraBex.Lantaria.Converters;
    using ch.AlraBex.Lantaria.Localization;
    using SignalCouplingTexts = ch.AlraBex.Lantaria.Localization.Common.SignalCoupling;

    /// <summary>
    /// The coupling of a signal.
    /// </summary>
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    [Flags]
    public enum SignalCoupling
    {
        /// <summary>
        /// The coupling is not applicable.
        /// </summary>
        [LocalizedDisplayName(typeof(SignalCouplingTexts), "NotApplicable")]
        NotApplicable = 0,

        /// <summary>
        /// AC coupling with DC extraction.
        /// </summary>
        [LocalizedDisplayName(typeof(SignalCouplingTexts), "AcWithDcExtraction")]
        AcWithDcExtraction = 1,

        /// <summary>
        /// AC coupling.
        /// </summary>
        [LocalizedDisplayName(typeof(SignalCouplingTexts), "Ac")]
        Ac = 2,

        /// <summary>
        /// AC and DC coupling.
        /// </summary>
        [LocalizedDisplayName(typeof(SignalCouplingTexts), "AcDc")]
        AcDc = 4,

        /// <summary>
        /// DC coupling.
        /// </summary>
        [LocalizedDisplayName(typeof(SignalCouplingTexts), "Dc")]
        Dc = 8,

        /// <summary>
        /// Tacho coupling.
        /// </summary>
        [LocalizedDisplayName(typeof(SignalCouplingTexts), "Tacho")]
        Tacho = 16,

        Independent = 32,

        Direct = 64,

        ACVelocity = 128,

        ACAccelerationCustomDynamics = 256,

        Ccld = 512,

        PermanentBias = 1024,

        ProximityProbe = 2048
    }
}
