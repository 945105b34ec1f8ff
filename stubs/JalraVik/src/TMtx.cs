// Stand-in for the JalraVik math library matrix types (JalraVik.TMtx, JalraVik.TVecInt, JalraVik.TMtxInt, JalraVik.TRange).
namespace JalraVik
{
	public class TMtx
	{
		public int Rows { get; private set; }

		public int Cols { get; private set; }

		public double[] Values { get; private set; } = new double[0];

		public TMtx Copy(TMtx source)
		{
			Rows = source.Rows;
			Cols = source.Cols;
			Values = (double[])source.Values.Clone();
			return this;
		}
	}

	public class TVecInt
	{
		public int[] IValues { get; private set; } = new int[0];

		public int Length => IValues.Length;

		public TVecInt Copy(TVecInt source)
		{
			IValues = (int[])source.IValues.Clone();
			return this;
		}
	}

	public class TMtxInt
	{
		public int Rows { get; private set; }

		public int Cols { get; private set; }

		public int[] IValues { get; private set; } = new int[0];

		public TMtxInt Copy(TMtxInt source)
		{
			Rows = source.Rows;
			Cols = source.Cols;
			IValues = (int[])source.IValues.Clone();
			return this;
		}
	}

	public class TRange
	{
		public int First { get; set; }

		public int Last { get; set; }
	}
}
