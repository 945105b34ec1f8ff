/*
 * Defines byte-sized identifiers for data classes. A member without an explicit value takes the
 * previous value plus one.
 */
namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService
{
    #region using

    #endregion

    public enum DataClassId : byte
    {
        PrincipalModeExtractedData = 1,
        PrincipalModeSpectrum,
        PrincipalModeWaveform,
        DirectModeWaveform = 6,
        Temperatures = 8,
        /// <summary>
        /// This is implicitly 9, so Status is 10 and Events is 11.
        /// </summary>
        Voltages,
        Status,
        Events,
    }
}
