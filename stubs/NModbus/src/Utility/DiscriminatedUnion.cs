// Stands in for the NModbus library: a value that holds either of two types.
using System;

namespace Modbus.Utility
{
	public class DiscriminatedUnion<TA, TB>
	{
		private readonly TA _a;

		private readonly TB _b;

		private readonly bool _isA;

		private DiscriminatedUnion(TA a, TB b, bool isA)
		{
			_a = a;
			_b = b;
			_isA = isA;
		}

		public TA A
		{
			get
			{
				if (!_isA)
				{
					throw new InvalidOperationException("The union holds a value of type " + typeof(TB).Name + ".");
				}
				return _a;
			}
		}

		public TB B
		{
			get
			{
				if (_isA)
				{
					throw new InvalidOperationException("The union holds a value of type " + typeof(TA).Name + ".");
				}
				return _b;
			}
		}

		internal static DiscriminatedUnion<TA, TB> CreateA(TA a)
		{
			return new DiscriminatedUnion<TA, TB>(a, default(TB), true);
		}

		internal static DiscriminatedUnion<TA, TB> CreateB(TB b)
		{
			return new DiscriminatedUnion<TA, TB>(default(TA), b, false);
		}
	}
}
