// Stand-in for the JalraVik math library vector type TVec: statistics of a real vector.
using System;

namespace JalraVik
{
	public partial class TVec
	{
		public double Max()
		{
			CheckReal();
			if (_values.Length == 0)
			{
				throw new InvalidOperationException("Vector is empty");
			}

			double max = _values[0];
			for (int i = 1; i < _values.Length; i++)
			{
				if (_values[i] > max)
				{
					max = _values[i];
				}
			}

			return max;
		}

		public double RMS()
		{
			CheckReal();
			if (_values.Length == 0)
			{
				throw new InvalidOperationException("Vector is empty");
			}

			return Math.Sqrt(SumOfSquares() / _values.Length);
		}
	}
}
