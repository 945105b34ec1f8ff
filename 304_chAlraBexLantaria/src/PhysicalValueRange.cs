using System;
using System.Globalization;

namespace ch.AlraBex.Lantaria
{
	[Serializable]
	public partial class PhysicalValueRange : IEquatable<PhysicalValueRange>, ICloneable
	{
		public float MinimumValue { get; }

		public float MaximumValue { get; }

		public Unit Unit { get; }

		public PhysicalValue MinimumPhysicalValue => new PhysicalValue(MinimumValue, Unit, false);

		public PhysicalValue MaximumPhysicalValue => new PhysicalValue(MaximumValue, Unit, false);

		public PhysicalValueRange(float minimumValue, float maximumValue, Unit unit)
		{
			MinimumValue = minimumValue;
			MaximumValue = maximumValue;
			Unit = unit ?? throw new ArgumentNullException(nameof(unit));
		}

		public PhysicalValueRange ConvertTo(Unit unit)
		{
			if (unit == null)
			{
				throw new ArgumentNullException(nameof(unit));
			}

			return new PhysicalValueRange(Unit.ConvertToAnotherUnit(MinimumValue, unit), Unit.ConvertToAnotherUnit(MaximumValue, unit), unit);
		}

		public PhysicalValueRange ConvertToReference()
		{
			return ConvertTo(Unit.ReferenceUnit);
		}

		public bool IsPhysicalValueInRange(PhysicalValue value)
		{
			if (value == null || !Unit.UnitsGroup.Equals(value.Unit.UnitsGroup))
			{
				return false;
			}

			float convertedValue = value.ConvertValueTo(Unit);
			return convertedValue >= Math.Min(MinimumValue, MaximumValue) && convertedValue <= Math.Max(MinimumValue, MaximumValue);
		}

		public PhysicalValue RangePhysicalValue(PhysicalValue value, out bool clippedMin, out bool clippedMax)
		{
			clippedMin = false;
			clippedMax = false;
			if (value == null)
			{
				return null;
			}

			float convertedValue = value.ConvertValueTo(Unit);
			if (convertedValue < MinimumValue)
			{
				clippedMin = true;
				return new PhysicalValue(MinimumValue, Unit, true).ConvertTo(value.Unit);
			}

			if (convertedValue > MaximumValue)
			{
				clippedMax = true;
				return new PhysicalValue(MaximumValue, Unit, true).ConvertTo(value.Unit);
			}

			return value;
		}

		public PhysicalValueRange Copy()
		{
			return new PhysicalValueRange(MinimumValue, MaximumValue, Unit);
		}

		public PhysicalValueRange Clone()
		{
			return Copy();
		}

		object ICloneable.Clone()
		{
			return Copy();
		}

		public bool Equals(PhysicalValueRange other)
		{
			return other is not null && MinimumValue.Equals(other.MinimumValue) && MaximumValue.Equals(other.MaximumValue) && Equals(Unit, other.Unit);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as PhysicalValueRange);
		}

		public override int GetHashCode()
		{
			return MinimumValue.GetHashCode() ^ MaximumValue.GetHashCode() ^ Unit.GetHashCode();
		}

		public override string ToString()
		{
			return $"{MinimumValue.ToString(CultureInfo.CurrentCulture)} .. {MaximumValue.ToString(CultureInfo.CurrentCulture)} [{Unit.Symbol}]";
		}
	}
}
