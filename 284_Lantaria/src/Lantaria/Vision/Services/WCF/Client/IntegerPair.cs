namespace Lantaria.Vision.Services.WCF.Client
{
    /// <summary>
    /// A pair of integer values.
    /// </summary>
    internal struct IntegerPair
    {
        /// <summary>
        /// A default IntegerPair holds zero in both fields; assignment copies both values.
        /// </summary>
        public int First;
        public int Second;
    }
}
