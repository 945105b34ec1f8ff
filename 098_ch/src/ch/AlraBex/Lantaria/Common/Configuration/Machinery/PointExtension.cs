using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
    /// <summary>
    /// Defines point extensions class
    /// </summary>
    public static class PointExtension
    {
        /// <summary>
        /// Whether this point is a sensor orientation
        /// </summary>
        /// <param name="point">the point to check</param>
        /// <returns>true if this point is a sensor orientation, else false</returns>
        public static bool HasSensorOrientation(this IPoint point)
        {
            // Only shaft relative and bearing absolute vibration processing blocks, including
            // their subtypes, count as having a sensor orientation.
            return point.Type.Is(ConfigurationNodeTypeProvider.ShaftRelativeProcessingBlock) ||
                point.Type.Is(ConfigurationNodeTypeProvider.BearingAbsoluteVibrationProcessingBlock);
        }
    }
}
