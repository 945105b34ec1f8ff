// Stand-in for the JalraVik math library expression value records (JalraVik.TValueRec, JalraVik.TVectorValue).
using System;

namespace JalraVik
{
	internal enum TValueKind
	{
		Undefined,
		Bool,
		Double,
		Complex,
		Vector
	}

	public class TValueRec
	{
		private bool _boolValue;

		private double _doubleValue;

		private TCplx _complexValue;

		internal TValueKind Kind { get; set; }

		public void DefineBool()
		{
			Kind = TValueKind.Bool;
		}

		public void DefineDouble()
		{
			Kind = TValueKind.Double;
		}

		public void DefineComplex()
		{
			Kind = TValueKind.Complex;
		}

		public bool BoolValue
		{
			get
			{
				switch (Kind)
				{
					case TValueKind.Bool:
						return _boolValue;
					case TValueKind.Double:
						return _doubleValue != 0;
					default:
						throw new InvalidCastException("Value is not a boolean");
				}
			}
			set
			{
				Kind = TValueKind.Bool;
				_boolValue = value;
			}
		}

		public double DoubleValue
		{
			get
			{
				switch (Kind)
				{
					case TValueKind.Double:
						return _doubleValue;
					case TValueKind.Bool:
						return _boolValue ? 1 : 0;
					case TValueKind.Complex:
						if (_complexValue.Im == 0)
						{
							return _complexValue.Re;
						}
						break;
				}

				throw new InvalidCastException("Value is not a real number");
			}
			set
			{
				Kind = TValueKind.Double;
				_doubleValue = value;
			}
		}

		public TCplx ComplexValue
		{
			get
			{
				if (Kind == TValueKind.Complex)
				{
					return _complexValue;
				}

				return new TCplx { Re = DoubleValue, Im = 0 };
			}
			set
			{
				Kind = TValueKind.Complex;
				_complexValue = value;
			}
		}
	}

	public class TVectorValue : TValueRec
	{
		public TVectorValue(TVec vector)
		{
			Vector = vector;
			Kind = TValueKind.Vector;
		}

		public TVec Vector { get; }
	}
}
