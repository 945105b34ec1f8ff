/*
 * Enumerates dynamic-processing window types as byte values 1 through 11.
 */
namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public enum XmcDynamicProcessingWindowType : byte
    {
        /// <summary>
        /// Starting at 1 leaves the default value 0 without a name.
        /// </summary>
        Rectangular = 1,
        Hanning,
        Hamming,
        Flattop,
        Blackman,
        BlackmanHarris,
        Hanning256,
        Hanning128,
        Exponential = 9,
        Triangular = 10,
        Kaiser = 11
    }
}
