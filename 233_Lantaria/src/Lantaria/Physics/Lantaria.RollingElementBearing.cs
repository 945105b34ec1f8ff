using Lantaria;

namespace Lantaria.Physics
{
    /// <summary>
    /// Structure to hold magnitude and direction of a load
    /// (for internal use only)
    /// </summary>
    internal struct LoadVector
    {        
        /// <summary>
        /// Whole number only, so fractional load magnitudes are lost.
        /// </summary>
        public int Magnitude;

        /// <summary>
        /// Stored independently of Magnitude; no range is enforced.
        /// </summary>
        public int Direction;
    }

}
