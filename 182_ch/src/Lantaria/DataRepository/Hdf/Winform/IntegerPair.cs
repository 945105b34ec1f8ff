/*
 * Mutable value type grouping two integer fields, copied whole on assignment.
 */
namespace Lantaria.DataRepository.Hdf.Winform
{
    /// <summary>
    /// 两个整数值
    /// </summary>
    internal struct IntegerPair
    {
        public int First;
        public int Second;
    }
}
