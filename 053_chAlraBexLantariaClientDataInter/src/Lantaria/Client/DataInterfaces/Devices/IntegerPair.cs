/*
 * Groups two integers into one mutable value type, copied on assignment.
 */
namespace Lantaria.Client.DataInterfaces.Devices
{
    internal struct IntegerPair
    {
        /// <summary>
        /// Both fields start at zero in a default instance.
        /// </summary>
        public int First;
        public int Second;
    }
}
