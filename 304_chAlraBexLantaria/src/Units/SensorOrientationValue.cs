/*
 * An angle value for a sensor orientation that adds an IsAxial flag and is marked for protobuf-net
 * serialization with reference tracking by default. IsAxial and a numeric angle exclude each
 * other: the after-change handling sets the angle to NaN when IsAxial becomes true, and clears
 * IsAxial when a non-NaN angle is set. Equality, hashing and ordering extend the base angle logic
 * with the flag. The overloads that take a base type cast their argument, so any value that is not
 * a SensorOrientationValue is treated as null.
 */
using System;

using ProtoBuf;

namespace ch.AlraBex.Lantaria.Units
{
  [ProtoContract(AsReferenceDefault = true)]
  public sealed class SensorOrientationValue : AngleValue, IEquatable<SensorOrientationValue>, IComparable<SensorOrientationValue>, ICloneable
  {
    [ProtoMember(1)]
    public bool IsAxial
    {
      get
      {
        return GetValue<bool>("IsAxial");
      }
      set
      {
        SetValue(value, "IsAxial");
      }
    }

    public override bool MustBeTracked { get; }

    public SensorOrientationValue(float value, Unit unit, AngleConvention convention, bool isAxial, bool mustBeTracked = true)
      : base(value, unit, convention, true)
    {
      // MustBeTracked is held false while IsAxial is first assigned, and only then takes the
      // caller's value.
      MustBeTracked = false;
      IsAxial = isAxial;
      MustBeTracked = mustBeTracked;
    }

    public SensorOrientationValue(AngleValue angleValue)
      : this(angleValue, false)
    {
    }

    public SensorOrientationValue(AngleValue angleValue, bool isAxial)
      : this(angleValue.Value, angleValue.Unit, angleValue.Convention, isAxial)
    {
    }

    public bool Equals(SensorOrientationValue other)
    {
      return base.Equals(other) && IsAxial.Equals(other.IsAxial);
    }

    public override bool Equals(AngleValue other)
    {
      return Equals(other as SensorOrientationValue);
    }

    public override bool Equals(PhysicalValue other)
    {
      return Equals(other as SensorOrientationValue);
    }

    public override bool Equals(Object obj)
    {
      return Equals(obj as SensorOrientationValue);
    }

    public override int GetHashCode()
    {
      return base.GetHashCode() ^ IsAxial.GetHashCode();
    }

    public int CompareTo(SensorOrientationValue other)
    {
      // A null, or any argument the overloads below could not cast, sorts before this value.
      if (other is null)
      {
        return 1;
      }
      // Non-axial values sort before axial ones because false is less than true; only values with
      // the same flag are compared by angle.
      if (!IsAxial.Equals(other.IsAxial))
      {
        return IsAxial.CompareTo(other.IsAxial);
      }
      return base.CompareTo(other);
    }

    public override int CompareTo(AngleValue other)
    {
      return CompareTo(other as SensorOrientationValue);
    }

    public override int CompareTo(PhysicalValue value)
    {
      return CompareTo(value as SensorOrientationValue);
    }

    public override int CompareTo(Object obj)
    {
      return CompareTo(obj as SensorOrientationValue);
    }

    public SensorOrientationValue Clone()
    {
      return new SensorOrientationValue(Value, Unit, Convention, IsAxial, true);
    }

    object ICloneable.Clone()
    {
      return Clone();
    }

    protected override PhysicalValue ConvertPhysicalValueToReference(bool isAbsolute)
    {
      PhysicalValue refValue = base.ConvertPhysicalValueToReference(isAbsolute);
      // Keeps IsAxial and switches to the reference angle convention, so the converted value is
      // still a SensorOrientationValue.
      return new SensorOrientationValue(refValue.Value, refValue.Unit, AngleConvention.ReferenceConvention, IsAxial, true);
    }

    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
      // Base handling runs first, before this class reacts to its own properties.
      base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

      switch (propertyName)
      {
        // Example: setting Value to 30 on an axial orientation clears IsAxial, while setting NaN
        // leaves the flag as it is.
        case "Value":
          if (!float.IsNaN(Value))
          {
            IsAxial = false;
          }
          break;
        case "IsAxial":
          // Setting IsAxial to true replaces the angle with NaN; the resulting "Value" change then
          // leaves IsAxial alone because NaN is excluded above.
          if (IsAxial)
          {
            Value = float.NaN;
          }
          break;
        default:
          break;
      }
    }
  }
}
