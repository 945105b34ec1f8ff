/*
 * Holds one point's X value, float Y value and source index, batched into lists for adapter
 * inserts and updates.
 */
namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class Cartesian2DPointInfo<T>
    {
        #region Properties

        public T XValue { get; set; }
        public float YValue { get; set; }
        /// <summary>
        /// Index of the curve point that the X and Y values were read from.
        /// </summary>
        public int Index { get; set; }
        public string LabelValue { get; set; }

        #endregion
    }
}
