// Stand-in for the JalraVik math library vector type TVec: a real or complex vector of doubles.
using System;
using System.Numerics;

namespace JalraVik
{
	public partial class TVec
	{
		private double[] _values = new double[0];

		private Complex[] _cValues = new Complex[0];

		private bool _complex;

		public bool Complex
		{
			get => _complex;
			set
			{
				if (_complex != value)
				{
					int length = Length;
					_complex = value;
					Length = length;
				}
			}
		}

		public int Length
		{
			get => _complex ? _cValues.Length : _values.Length;
			set
			{
				if (_complex)
				{
					Array.Resize(ref _cValues, value);
				}
				else
				{
					Array.Resize(ref _values, value);
				}
			}
		}

		public double[] Values => _values;

		public Complex[] CValues => _cValues;

		public void CopyFromArray(double[] values)
		{
			_complex = false;
			_values = (double[])values.Clone();
			_cValues = new Complex[0];
		}

		public void CopyFromArray(float[] values)
		{
			SetSingle(false, values);
		}

		public void CopyFromArray(Complex[] values)
		{
			_complex = true;
			_cValues = (Complex[])values.Clone();
			_values = new double[0];
		}

		public void SetSingle(bool complex, float[] values)
		{
			if (complex)
			{
				var cValues = new Complex[values.Length / 2];
				for (int i = 0; i < cValues.Length; i++)
				{
					cValues[i] = new Complex(values[2 * i], values[2 * i + 1]);
				}

				CopyFromArray(cValues);
			}
			else
			{
				var realValues = new double[values.Length];
				for (int i = 0; i < values.Length; i++)
				{
					realValues[i] = values[i];
				}

				CopyFromArray(realValues);
			}
		}

		public void CopyToArray(ref float[] values)
		{
			if (_complex)
			{
				throw new InvalidOperationException("Complex vector cannot be copied to a real array");
			}

			if (values == null || values.Length != _values.Length)
			{
				values = new float[_values.Length];
			}

			for (int i = 0; i < _values.Length; i++)
			{
				values[i] = (float)_values[i];
			}
		}

		public void CopyToArray(ref double[] values)
		{
			if (_complex)
			{
				throw new InvalidOperationException("Complex vector cannot be copied to a real array");
			}

			values = (double[])_values.Clone();
		}

		public TVec Copy(TVec source)
		{
			_complex = source._complex;
			_values = (double[])source._values.Clone();
			_cValues = (Complex[])source._cValues.Clone();
			return this;
		}

		public TVec Abs()
		{
			if (_complex)
			{
				var magnitudes = new double[_cValues.Length];
				for (int i = 0; i < _cValues.Length; i++)
				{
					magnitudes[i] = _cValues[i].Magnitude;
				}

				CopyFromArray(magnitudes);
			}
			else
			{
				for (int i = 0; i < _values.Length; i++)
				{
					_values[i] = Math.Abs(_values[i]);
				}
			}

			return this;
		}

		public TVec Ramp(double offset, double step)
		{
			if (_complex)
			{
				for (int i = 0; i < _cValues.Length; i++)
				{
					_cValues[i] = new Complex(offset + step * i, 0);
				}
			}
			else
			{
				for (int i = 0; i < _values.Length; i++)
				{
					_values[i] = offset + step * i;
				}
			}

			return this;
		}

		public double Sum()
		{
			CheckReal();
			double sum = 0;
			for (int i = 0; i < _values.Length; i++)
			{
				sum += _values[i];
			}

			return sum;
		}

		public double SumOfSquares()
		{
			CheckReal();
			double sum = 0;
			for (int i = 0; i < _values.Length; i++)
			{
				sum += _values[i] * _values[i];
			}

			return sum;
		}

		private void CheckReal()
		{
			if (_complex)
			{
				throw new InvalidOperationException("Operation requires a real vector");
			}
		}
	}
}
