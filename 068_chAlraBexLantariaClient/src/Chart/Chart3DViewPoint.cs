/*
 * Immutable camera setting for a 3D chart: rotations about the three axes, a viewing distance and
 * a target point. The parameterless constructor gives rotations of 45, -45 and 0, a distance of
 * 180 and a target at the origin. Equality compares all seven values through AlmostEquals.
 */
namespace ch.AlraBex.Lantaria.Client.Chart
{
    public class Chart3DViewPoint 
    {
        /// <summary>
        /// Used only by the parameterless constructor.
        /// </summary>
        private const double DEFAULT_X_ROTATION = 45;
        private const double DEFAULT_Y_ROTATION = -45;
        private const double DEFAULT_Z_ROTATION = 0;
        private const double DEFAULT_VIEW_DISTANCE = 180;
        private const float DEFAULT_X_TARGET = 0;
        private const float DEFAULT_Y_TARGET = 0;
        private const float DEFAULT_Z_TARGET = 0;

        #region public API

        public double RotationX { get; }

        public double RotationY { get; }

        public double RotationZ { get; }

        public double ViewDistance { get; }

        public float TargetX { get; }

        public float TargetY { get; }

        public float TargetZ { get; }

        #endregion

        #region constructors

        public Chart3DViewPoint()
            : this(DEFAULT_X_ROTATION, DEFAULT_Y_ROTATION, DEFAULT_Z_ROTATION, DEFAULT_VIEW_DISTANCE, DEFAULT_X_TARGET, DEFAULT_Y_TARGET, DEFAULT_Z_TARGET)
        {
        }
        #endregion
        #region constructors

        public Chart3DViewPoint(double rotationX, double rotationY, double rotationZ, double viewDistance, float targetX, float targetY, float targetZ)
        {
            RotationX = rotationX;
            RotationY = rotationY;
            RotationZ = rotationZ;
            ViewDistance = viewDistance;
            TargetX = targetX;
            TargetY = targetY;
            TargetZ = targetZ;
        }

        #endregion

        #region methods

        /// <summary>
        /// Returns false for null or any other type; otherwise all seven values must match under
        /// AlmostEquals.
        /// </summary>
        public override bool Equals(object obj)
        {
            var vPoint = obj as Chart3DViewPoint;
            if (vPoint == null)
            {
                return false;
            }
            return RotationX.AlmostEquals(vPoint.RotationX) 
                && RotationY.AlmostEquals(vPoint.RotationY)
                && RotationZ.AlmostEquals(vPoint.RotationZ)
                && ViewDistance.AlmostEquals(vPoint.ViewDistance)
                && TargetX.AlmostEquals(vPoint.TargetX)
                && TargetY.AlmostEquals(vPoint.TargetY)
                && TargetZ.AlmostEquals(vPoint.TargetZ);
        }

        public override int GetHashCode()
        {
            // XOR is order-independent, so two points whose values differ only by swapping, such
            // as RotationX 45 with RotationY -45 against RotationX -45 with RotationY 45, get the
            // same hash.
            return (RotationX.GetHashCode() ^
                RotationY.GetHashCode() ^
                RotationZ.GetHashCode() ^
                ViewDistance.GetHashCode() ^
                TargetX.GetHashCode() ^
                TargetY.GetHashCode() ^
                TargetZ.GetHashCode());
        }
        #endregion
    }
}
