// Stand-in for the JalraVik math library vector type TVec: element-wise arithmetic on a real vector.
using System;

namespace JalraVik
{
	public partial class TVec
	{
		public double this[int index]
		{
			get
			{
				CheckReal();
				return _values[index];
			}
			set
			{
				CheckReal();
				_values[index] = value;
			}
		}

		public TVec Mul(double value)
		{
			CheckReal();
			for (int i = 0; i < _values.Length; i++)
			{
				_values[i] *= value;
			}

			return this;
		}

		public TVec Add(TVec vec)
		{
			CheckReal();
			vec.CheckReal();
			if (vec.Length != _values.Length)
			{
				throw new ArgumentException("Vector lengths do not match");
			}

			for (int i = 0; i < _values.Length; i++)
			{
				_values[i] += vec._values[i];
			}

			return this;
		}

		public TVec Sqrt()
		{
			CheckReal();
			for (int i = 0; i < _values.Length; i++)
			{
				_values[i] = Math.Sqrt(_values[i]);
			}

			return this;
		}

		public void Clear()
		{
			_values = new double[0];
			_cValues = new System.Numerics.Complex[0];
		}
	}
}
