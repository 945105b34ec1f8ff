using System;

namespace ch.AlraBex.Lantaria.Points
{
	[Serializable]
	public struct Point2D : IEquatable<Point2D>
	{
		public double X { get; set; }

		public double Y { get; set; }

		public Point2D(double x, double y)
		{
			X = x;
			Y = y;
		}

		public bool Equals(Point2D other)
		{
			return X.Equals(other.X) && Y.Equals(other.Y);
		}

		public override bool Equals(object obj)
		{
			return obj is Point2D point && Equals(point);
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode();
		}

		public override string ToString()
		{
			return $"({X}, {Y})";
		}
	}
}
