/*
 * Declares a plain value type that pairs two integers, with no behavior.
 */
namespace Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    /// <summary>
    /// Default instances hold zero in both fields.
    /// </summary>
    internal struct IntPair
    {
        public int First;
        public int Second;
    }
}
