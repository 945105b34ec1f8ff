namespace Lantaria.OpcServer
{
    /// <summary>
    /// Structure is used to return a sub region specification. 
    /// </summary>
    internal struct SubRegion
    {
        /// <summary>
        /// The lower bound of the subregion.
        /// </summary>
        public int LowerBound;

        /// <summary>
        /// The upper bound of the subregion.
        /// </summary>
        public int UpperBound;
    }
}
