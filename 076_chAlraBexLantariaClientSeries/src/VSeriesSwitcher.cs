using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Plain mutable pair of integer indices; the parameterless constructor leaves both at zero.
    /// </summary>
    public class Index2D
    {

        public Index2D()
        { }

        public Index2D(int index1, int index2)
        {
            this.Index1 = index1;
            this.Index2 = index2;
        }

        /// <summary>
        /// /The first index
        /// </summary>
        public int Index1 { get; set; }

        /// <summary>
        /// /The second index
        /// </summary>
        public int Index2 { get; set; }

    }



    /// <summary>
    /// A bunch of extension fucntions to the IndexMode enum type
    /// </summary>
    public static class IndexModeExtension
    {
        /// <summary>
        /// Returns the least precise index mode of the two provided.
        /// </summary>
        /// <param name="indexMode1">The first index mode.</param>
        /// <param name="indexMode2">The second index mode.</param>
        /// <returns>
        /// - If one of the two provided index modes is OutOfRange, the OutOfRange index mode is
        ///   returned.
        /// - Else if one of the two provided index modes is BetweenTwoPoints, the
        ///   BetweenTwoPoints index mode is returned.
        /// - Else, OnDataPoint is returned.
        /// </returns>
        public static IndexMode GetCombinedIndexMode(this IndexMode indexMode1, IndexMode indexMode2)
        {
            // OutOfRange wins over everything, so it is tested first; swapping the two checks
            // would let BetweenTwoPoints mask an out-of-range index.
            if (indexMode1 == IndexMode.OutOfRange || indexMode2 == IndexMode.OutOfRange)
            {
                return IndexMode.OutOfRange;
            }

            // Reached only when neither mode is OutOfRange, so BetweenTwoPoints here outranks only
            // OnDataPoint.
            if (indexMode1 == IndexMode.BetweenTwoPoints || indexMode2 == IndexMode.BetweenTwoPoints)
            {
                return IndexMode.BetweenTwoPoints;
            }

            return IndexMode.OnDataPoint;
        }
    }



}
