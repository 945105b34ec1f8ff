// Stand-in for Arction LightningChart: the point, size and segment values

namespace Arction.WinForms.Charting
{
	public struct SeriesPoint
	{
		public double X;

		public double Y;

		public object Tag;

		public SeriesPoint(double x, double y)
		{
			X = x;
			Y = y;
			Tag = null;
		}
	}

	public class PointPolar : IPointRound
	{
		public PointPolar()
		{
		}

		public PointPolar(double angle, double amplitude)
		{
			Angle = angle;
			Amplitude = amplitude;
		}

		public double Angle { get; set; }

		public double Amplitude { get; set; }
	}

	public struct PointInt
	{
		public int X;

		public int Y;

		public PointInt(int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	public struct PointFloat
	{
		public float X;

		public float Y;

		public PointFloat(float x, float y)
		{
			X = x;
			Y = y;
		}
	}

	public class PointDoubleXY
	{
		public PointDoubleXY()
		{
		}

		public PointDoubleXY(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; set; }

		public double Y { get; set; }

		public void SetValues(double x, double y)
		{
			X = x;
			Y = y;
		}
	}

	public struct SegmentLine
	{
		public float AX;

		public float AY;

		public float BX;

		public float BY;

		public SegmentLine(float ax, float ay, float bx, float by)
		{
			AX = ax;
			AY = ay;
			BX = bx;
			BY = by;
		}
	}

	public class PointIntXY
	{
		public PointIntXY()
		{
		}

		public PointIntXY(object owner, int x, int y)
		{
			Owner = owner;
			X = x;
			Y = y;
		}

		public object Owner { get; }

		public int X { get; set; }

		public int Y { get; set; }

		public void SetValues(int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	public class SizeDoubleXY
	{
		public SizeDoubleXY()
		{
		}

		public SizeDoubleXY(double width, double height)
		{
			Width = width;
			Height = height;
		}

		public double Width { get; set; }

		public double Height { get; set; }

		public void SetValues(double width, double height)
		{
			Width = width;
			Height = height;
		}
	}

	public class SizeFloatXY
	{
		public SizeFloatXY()
		{
		}

		public SizeFloatXY(float width, float height)
		{
			Width = width;
			Height = height;
		}

		public float Width { get; set; }

		public float Height { get; set; }

		public void SetValues(float width, float height)
		{
			Width = width;
			Height = height;
		}

		public static implicit operator SizeDoubleXY(SizeFloatXY size)
		{
			return size == null ? null : new SizeDoubleXY(size.Width, size.Height);
		}
	}

	public class SizeDoubleXYZ
	{
		public SizeDoubleXYZ()
		{
		}

		public SizeDoubleXYZ(double width, double height, double depth)
		{
			Width = width;
			Height = height;
			Depth = depth;
		}

		public double Width { get; set; }

		public double Height { get; set; }

		public double Depth { get; set; }

		public void SetValues(double width, double height, double depth)
		{
			Width = width;
			Height = height;
			Depth = depth;
		}
	}

	public class PointDoubleXYZ
	{
		public PointDoubleXYZ()
		{
		}

		public PointDoubleXYZ(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public double X { get; set; }

		public double Y { get; set; }

		public double Z { get; set; }

		public void SetValues(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}

	public struct SeriesPoint3D
	{
		public double X;

		public double Y;

		public double Z;

		public Color Color;

		public object Tag;

		public SeriesPoint3D(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
			Color = Color.Empty;
			Tag = null;
		}

		public SeriesPoint3D(double x, double y, double z, Color color)
		{
			X = x;
			Y = y;
			Z = z;
			Color = color;
			Tag = null;
		}
	}

	public struct SeriesPointCompact3D
	{
		public float X;

		public float Y;

		public float Z;

		public SeriesPointCompact3D(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}
	}
}
