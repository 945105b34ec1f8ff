using System;
namespace ch.AlraBex.Lantaria.Demodulation.Data
{
    /// <summary>
    /// Data quality flags.
    /// </summary>
    [Flags]
    public enum DemodulationDataFlags: uint
    {
        /// <summary>
        /// No particular flags.
        /// </summary>
        None = 0x00000000u,

        /// <summary>
        /// Good condition flags.
        /// </summary>
        Good = 0x00000001u,

        /// <summary>
        /// Bad condition flags.
        /// </summary>
        Bad = 0x00000002u,

        /// <summary>
        /// Uncertain condition flags.
        /// </summary>
        Uncertain = 0x00000004u,

        /// <summary>
        /// Out of scale.
        /// </summary>
        OutOfScale = 0x10000000u,

        /// <summary>
        /// Speed not available
        /// </summary>
        SpeedNotAvailable = 0x20000000u,

        /// <summary>
        /// The frequency could not be resolved; the value is a fixed replacement.
        /// </summary>
        FrequencyValueIsHardCoded = 0x40000000u,

        /// <summary>
        /// The spectrum resolution is too low for the requested frequencies.
        /// </summary>
        SpectrumIsNotHighEnoughResolution = 0x80000000u,
    }
}
