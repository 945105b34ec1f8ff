/*
 * Holds three fixed float extents and compares them component by component with the AlmostEquals
 * tolerance, combining the three component hash codes with XOR.
 */
namespace ch.AlraBex.Lantaria.Client.Chart
{
	public class Chart3DDimensions
	{
		#region Properties

		public float X { get; }

		public float Y { get; }

		public float Z { get; }

		#endregion

		#region Constructors

		public Chart3DDimensions(float x, float y, float z)
        {
            X = x; Y = y; Z = z;
        }

        #endregion

        #region Methods

        public override bool Equals(object obj)
        {
            // A null argument or an object of another type both make the cast yield null, so
            // either case compares unequal.
            Chart3DDimensions c = obj as Chart3DDimensions;

            if (c == null)
            {
                return false;
            }

            return X.AlmostEquals(c.X)
                   &&
                   Y.AlmostEquals(c.Y)
                   &&
                   Z.AlmostEquals(c.Z);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode()
                   ^
                   Y.GetHashCode()
                   ^
                   Z.GetHashCode();
        }

        #endregion
    }
}
