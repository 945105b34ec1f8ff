/*
 * Decides, row by row, which rows to keep when thinning a series drawn over two dimensions. Each
 * dimension value is scaled to a floating index, so the pair lands in a grid whose width and
 * height are the two resolutions and becomes an IndexPoint. Evaluate compares that point with the
 * previous evaluated point and the last kept point, both held between calls, so rows must be
 * passed in order. A row is kept when it enters or leaves the grid, when it is the first point
 * inside, or when it moves to another whole cell; the previous row is flagged when the path enters
 * or crosses the grid.
 */
using System;
using System.Drawing;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

internal class Decimation2DEvaluator
{
	/// <summary>
	/// CalculatePositionCode sets outcode bits as in Cohen–Sutherland clipping: 1 for x &lt; Left,
	/// 2 for x &gt; Right, 4 for y &lt; Top and 8 for y &gt; Bottom.
	/// </summary>
	private class IndexPoint
	{
		private const int INSIDE = 0;

		private const int LEFT = 1;

		private const int RIGHT = 2;

		private const int BOTTOM = 4;

		private const int TOP = 8;

		private readonly int m_positionCode;

		private readonly double m_pointX;

		private readonly double m_pointY;

		private bool m_areCellIndexesCalculated;

		private int m_xCellIndex;

		private int m_yCellIndex;

		public bool IsInArea { get; }

		public bool IsOutOfArea { get; }

		public IndexPoint(double pointX, double pointY, Rectangle area)
		{
			m_pointX = pointX;
			m_pointY = pointY;
			m_positionCode = CalculatePositionCode(pointX, pointY, area);
			IsInArea = m_positionCode == 0;
			IsOutOfArea = !IsInArea;
		}

		/// <summary>
		/// Clips the segment until one end is inside (true) or both ends share an outside bit
		/// (false), each time moving the outside end onto the edge its code names. Example on a 10
		/// by 10 area: A(-5,5) has code 1 and B(15,5) has code 2, with no shared bit, so A moves to
		/// (0,5), gets code 0 and the result is true.
		/// </summary>
		public static bool IsLineCrossingArea(IndexPoint a, IndexPoint b, Rectangle area)
		{
			int codeA = a.m_positionCode;
			int codeB = b.m_positionCode;
			double xA = a.m_pointX;
			double yA = a.m_pointY;
			double xB = b.m_pointX;
			double yB = b.m_pointY;
			while (true)
			{
				if (codeA == 0 || codeB == 0)
				{
					return true;
				}
				if ((codeA & codeB) != 0)
				{
					return false;
				}
				double x = 0.0;
				double y = 0.0;
				int outsideCode = ((codeA != 0) ? codeA : codeB);
				if ((outsideCode & 8) != 0)
				{
					x = xA + (xB - xA) * (area.Bottom - yA) / (yB - yA);
					y = area.Bottom;
				}
				else if ((outsideCode & 4) != 0)
				{
					x = xA + (xB - xA) * (area.Top - yA) / (yB - yA);
					y = area.Top;
				}
				else if ((outsideCode & 2) != 0)
				{
					y = yA + (yB - yA) * (area.Right - xA) / (xB - xA);
					x = area.Right;
				}
				else if ((outsideCode & 1) != 0)
				{
					y = yA + (yB - yA) * (area.Left - xA) / (xB - xA);
					x = area.Left;
				}
				if (outsideCode == codeA)
				{
					xA = x;
					yA = y;
					codeA = CalculatePositionCode(xA, yA, area);
				}
				else
				{
					xB = x;
					yB = y;
					codeB = CalculatePositionCode(xB, yB, area);
				}
			}
		}

		/// <summary>
		/// The coordinates must differ by less than double.Epsilon, which for finite doubles means
		/// they are equal; a null argument gives false.
		/// </summary>
		public bool IsSameAs(IndexPoint other)
		{
			if (other != null && m_positionCode == other.m_positionCode && Math.Abs(m_pointX - other.m_pointX) < double.Epsilon)
			{
				return Math.Abs(m_pointY - other.m_pointY) < double.Epsilon;
			}
			return false;
		}

		/// <summary>
		/// A cell is the floor of each coordinate, computed and cached on both points on first use.
		/// Example: (3.7, 2.1) and (3.2, 2.9) both fall in cell (3, 2), so the result is false.
		/// </summary>
		public bool IsInDifferentCellThan(IndexPoint other)
		{
			if (!m_areCellIndexesCalculated)
			{
				m_xCellIndex = (int)Math.Floor(m_pointX);
				m_yCellIndex = (int)Math.Floor(m_pointY);
				m_areCellIndexesCalculated = true;
			}
			if (!other.m_areCellIndexesCalculated)
			{
				other.m_xCellIndex = (int)Math.Floor(other.m_pointX);
				other.m_yCellIndex = (int)Math.Floor(other.m_pointY);
				other.m_areCellIndexesCalculated = true;
			}
			if (object.Equals(m_xCellIndex, other.m_xCellIndex))
			{
				return !object.Equals(m_yCellIndex, other.m_yCellIndex);
			}
			return true;
		}

		/// <summary>
		/// Strict comparisons make points on an edge count as inside, including an index equal to
		/// the resolution.
		/// </summary>
		private static int CalculatePositionCode(double x, double y, Rectangle area)
		{
			int code = 0;
			if (x < area.Left)
			{
				code |= 1;
			}
			else if (x > area.Right)
			{
				code |= 2;
			}
			if (y < area.Top)
			{
				code |= 4;
			}
			else if (y > area.Bottom)
			{
				code |= 8;
			}
			return code;
		}
	}

	private readonly IDimensionValueGetter m_dimensionValueGetter;

	private readonly Rectangle m_floatingIndexArea;

	private readonly Func<DateTime, byte[], Tuple<bool, double>> m_dimension1FloatingIndexGetter;

	private readonly Func<DateTime, byte[], Tuple<bool, double>> m_dimension2FloatingIndexGetter;

	/// <summary>
	/// The last point whose values could be read, whether it was kept or not.
	/// </summary>
	private IndexPoint m_previousPoint;

	private IndexPoint m_lastKeptPoint;

	public Decimation2DEvaluator(Decimation2DConstraint decimation2DConstraint, IDimensionValueGetter dimensionValueGetter)
	{
		if (decimation2DConstraint == null)
		{
			throw new ArgumentNullException("decimation2DConstraint");
		}
		if (dimensionValueGetter == null)
		{
			throw new ArgumentNullException("dimensionValueGetter");
		}
		m_dimensionValueGetter = dimensionValueGetter;
		m_floatingIndexArea = new Rectangle(0, 0, decimation2DConstraint.Dimension1.DimensionRangeInformation.Resolution, decimation2DConstraint.Dimension2.DimensionRangeInformation.Resolution);
		m_dimension1FloatingIndexGetter = GetFloatingIndexGetter(decimation2DConstraint.Dimension1);
		m_dimension2FloatingIndexGetter = GetFloatingIndexGetter(decimation2DConstraint.Dimension2);
	}

	/// <summary>
	/// If either dimension value cannot be read, every output is false and the stored points stay
	/// unchanged, so the next row is compared with the last readable one.
	/// </summary>
	public bool Evaluate(DateTime currentTimeStamp, byte[] rowBytesWithoutTimestamp, out bool keepPreviousDataItem, out bool isInArea, out bool isPreviousInArea, out bool isSameAsPrevious)
	{
		Tuple<bool, double> tuple = m_dimension1FloatingIndexGetter(currentTimeStamp, rowBytesWithoutTimestamp);
		Tuple<bool, double> tuple2 = m_dimension2FloatingIndexGetter(currentTimeStamp, rowBytesWithoutTimestamp);
		if (tuple.Item1 && tuple2.Item1)
		{
			IndexPoint point = new IndexPoint(tuple.Item2, tuple2.Item2, m_floatingIndexArea);
			isInArea = point.IsInArea;
			if (m_previousPoint != null)
			{
				isPreviousInArea = m_previousPoint.IsInArea;
				keepPreviousDataItem = (m_previousPoint.IsOutOfArea && point.IsInArea) || (m_previousPoint.IsOutOfArea && point.IsOutOfArea && IndexPoint.IsLineCrossingArea(m_previousPoint, point, m_floatingIndexArea));
				isSameAsPrevious = point.IsSameAs(m_previousPoint);
			}
			else
			{
				isPreviousInArea = false;
				keepPreviousDataItem = false;
				isSameAsPrevious = false;
			}
			// The row is kept in four cases: the previous row is flagged; nothing has been kept
			// yet and this point is inside; the path leaves the grid; or the point stays inside
			// but reaches another cell than the last kept point.
			bool keep = keepPreviousDataItem || (m_lastKeptPoint == null && point.IsInArea) || (m_previousPoint != null && m_previousPoint.IsInArea && point.IsOutOfArea) || (m_lastKeptPoint != null && m_lastKeptPoint.IsInArea && point.IsInArea && m_lastKeptPoint.IsInDifferentCellThan(point));
			m_previousPoint = point;
			if (keep)
			{
				m_lastKeptPoint = point;
			}
			return keep;
		}
		keepPreviousDataItem = false;
		isInArea = false;
		isPreviousInArea = false;
		isSameAsPrevious = false;
		return false;
	}

	private Func<DateTime, byte[], Tuple<bool, double>> GetFloatingIndexGetter(Decimation2DDimension dimension)
	{
		if (dimension == null)
		{
			throw new ArgumentNullException("dimension");
		}
		DimensionRangeInformationTime dimensionRangeInformationTime = dimension.DimensionRangeInformation as DimensionRangeInformationTime;
		DimensionRangeInformationFloat dimensionRangeInformationFloat = dimension.DimensionRangeInformation as DimensionRangeInformationFloat;
		// Time: index = (ticks − min) × Resolution / (max − min), and the row bytes are ignored.
		// Example: a range of 1000 ticks with Resolution 100 and a timestamp 250 ticks after min
		// gives 25.
		if (object.Equals(dimension.DimensionRangeInformation.DimensionIdentifier, DimensionIdentifier.Time) && dimensionRangeInformationTime != null)
		{
			long fromTicks = dimensionRangeInformationTime.Range.Min.Ticks;
			double factor = (double)dimensionRangeInformationTime.Resolution / (dimensionRangeInformationTime.Range.Max.Ticks - dimensionRangeInformationTime.Range.Min.Ticks);
			return delegate(DateTime dt, byte[] b)
			{
				double item = (dt.Ticks - fromTicks) * factor;
				return new Tuple<bool, double>(true, item);
			};
		}
		// Float values use the same scaling, so a range of 0..50 with Resolution 200 and value 10
		// gives 40; a value that cannot be read yields false.
		if (dimensionRangeInformationFloat != null)
		{
			float from = dimensionRangeInformationFloat.Range.Min;
			double factor2 = (double)dimensionRangeInformationFloat.Resolution / (dimensionRangeInformationFloat.Range.Max - dimensionRangeInformationFloat.Range.Min);
			return delegate(DateTime dt, byte[] b)
			{
				float value;
				if (!m_dimensionValueGetter.TryGetFloatValue(dimensionRangeInformationFloat.DimensionIdentifier, dt, b, out value))
				{
					return new Tuple<bool, double>(false, 0.0);
				}
				double item = (value - from) * factor2;
				return new Tuple<bool, double>(true, item);
			};
		}
		throw new NotSupportedException("No getter defined for dimension of type " + dimension.GetType().Name + ".");
	}
}
