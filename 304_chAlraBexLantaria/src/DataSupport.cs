/*
 * Whether a kind of data is supported. The values are 0, 1, 2 and 4, not contiguous.
 */
namespace ch.AlraBex.Lantaria
{
    public enum DataSupport
    {
        Unknown = 0,
        Supported = 1,
        NotSupported = 2,
        NotLicensed = 4
    }
}
