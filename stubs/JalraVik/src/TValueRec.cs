// Stand-in for the JalraVik math library expression value records (JalraVik.TValueRec, JalraVik.TVectorValue).
using System;

namespace JalraVik
{
	public enum TValueType
	{
		mvNone,
		mvBool,
		mvInteger,
		mvDouble,
		mvComplex,
		mvVector,
		mvMatrix,
		mvIntVector,
		mvIntMatrix,
		mvBoolVector,
		mvBoolMatrix,
		mvString,
		mvCustomerType,
		mvRange
	}

	public class TValueRec
	{
		private bool _boolValue;

		private int _integerValue;

		private double _doubleValue;

		private TCplx _complexValue;

		private string _stringValue;

		public TValueType ValueType { get; protected set; }

		public TVec VectorValue { get; protected set; }

		public TMtx MatrixValue { get; private set; }

		public TVecInt IntVectorValue { get; private set; }

		public TMtxInt IntMatrixValue { get; private set; }

		public TVecInt BoolVectorValue { get; private set; }

		public TMtxInt BoolMatrixValue { get; private set; }

		public object CustomValue { get; set; }

		public TRange Range { get; set; }

		public void DefineBool()
		{
			ValueType = TValueType.mvBool;
		}

		public void DefineInteger()
		{
			ValueType = TValueType.mvInteger;
		}

		public void DefineDouble()
		{
			ValueType = TValueType.mvDouble;
		}

		public void DefineComplex()
		{
			ValueType = TValueType.mvComplex;
		}

		public void DefineString()
		{
			ValueType = TValueType.mvString;
		}

		public void DefineVector()
		{
			ValueType = TValueType.mvVector;
			VectorValue = VectorValue ?? new TVec();
		}

		public void DefineMatrix()
		{
			ValueType = TValueType.mvMatrix;
			MatrixValue = MatrixValue ?? new TMtx();
		}

		public void DefineIntVector()
		{
			ValueType = TValueType.mvIntVector;
			IntVectorValue = IntVectorValue ?? new TVecInt();
		}

		public void DefineIntMatrix()
		{
			ValueType = TValueType.mvIntMatrix;
			IntMatrixValue = IntMatrixValue ?? new TMtxInt();
		}

		public void DefineBoolVector()
		{
			ValueType = TValueType.mvBoolVector;
			BoolVectorValue = BoolVectorValue ?? new TVecInt();
		}

		public void DefineBoolMatrix()
		{
			ValueType = TValueType.mvBoolMatrix;
			BoolMatrixValue = BoolMatrixValue ?? new TMtxInt();
		}

		public void DefineCustomValue()
		{
			ValueType = TValueType.mvCustomerType;
		}

		public void DefineRange()
		{
			ValueType = TValueType.mvRange;
		}

		public bool BoolValue
		{
			get
			{
				switch (ValueType)
				{
					case TValueType.mvBool:
						return _boolValue;
					case TValueType.mvInteger:
						return _integerValue != 0;
					case TValueType.mvDouble:
						return _doubleValue != 0;
					default:
						throw new InvalidCastException("Value is not a boolean");
				}
			}
			set
			{
				ValueType = TValueType.mvBool;
				_boolValue = value;
			}
		}

		public int IntegerValue
		{
			get
			{
				switch (ValueType)
				{
					case TValueType.mvInteger:
						return _integerValue;
					case TValueType.mvBool:
						return _boolValue ? 1 : 0;
					case TValueType.mvDouble:
						return (int)Math.Round(_doubleValue);
					default:
						throw new InvalidCastException("Value is not an integer");
				}
			}
			set
			{
				ValueType = TValueType.mvInteger;
				_integerValue = value;
			}
		}

		public double DoubleValue
		{
			get
			{
				switch (ValueType)
				{
					case TValueType.mvDouble:
						return _doubleValue;
					case TValueType.mvInteger:
						return _integerValue;
					case TValueType.mvBool:
						return _boolValue ? 1 : 0;
					case TValueType.mvComplex:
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
				ValueType = TValueType.mvDouble;
				_doubleValue = value;
			}
		}

		public TCplx ComplexValue
		{
			get
			{
				if (ValueType == TValueType.mvComplex)
				{
					return _complexValue;
				}

				return new TCplx { Re = DoubleValue, Im = 0 };
			}
			set
			{
				ValueType = TValueType.mvComplex;
				_complexValue = value;
			}
		}

		public string StringValue
		{
			get
			{
				if (ValueType != TValueType.mvString)
				{
					throw new InvalidCastException("Value is not a string");
				}

				return _stringValue;
			}
			set
			{
				ValueType = TValueType.mvString;
				_stringValue = value;
			}
		}
	}

	public class TVectorValue : TValueRec
	{
		public TVectorValue(TVec vector)
		{
			VectorValue = vector;
			ValueType = TValueType.mvVector;
		}
	}
}
