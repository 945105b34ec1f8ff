/*
 * Pairs an input unit with an output unit to describe a sensitivity. Equality and hashing use both
 * units, and the text form puts the output unit's symbol before the input unit's symbol.
 */
using System;
using ch.AlraBex.Lantaria;

namespace Lantaria.Configurators.Common.Views.Sensors.Editor;

public class SensitivityUnit : IEquatable<SensitivityUnit>
{
    public Unit InputSensitivityUnit { get; }
    public Unit OutputSensitivityUnit { get; }
    public SensitivityUnit(Unit inputSensitivityUnit, Unit outputSensitivityUnit)
    {
        InputSensitivityUnit = inputSensitivityUnit;
        OutputSensitivityUnit = outputSensitivityUnit;
    }

    public bool Equals(SensitivityUnit other)
    {
        if (other == null)
        {
            return false;
        }
        if (ReferenceEquals(this, other))
        {
            return true;
        }
        // Both units must match, compared with object.Equals, so a null unit matches only another
        // null unit.
        return Equals(InputSensitivityUnit, other.InputSensitivityUnit) && Equals(OutputSensitivityUnit, other.OutputSensitivityUnit);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }
        if (ReferenceEquals(this, obj))
        {
            return true;
        }
        // An instance of a derived type never equals one of this type, even if both units match.
        if (obj.GetType() != GetType())
        {
            return false;
        }
        return Equals((SensitivityUnit) obj);
    }

    public override int GetHashCode()
    {
        unchecked
        {
            // Multiplying by 397 keeps swapped units apart. Input hash 2 with output hash 5 gives
            // 794^5 = 799, while the swap gives 1985^2 = 1987. Overflow wraps because of
            // unchecked.
            return ((InputSensitivityUnit != null ? InputSensitivityUnit.GetHashCode() : 0) * 397) ^ (OutputSensitivityUnit != null ? OutputSensitivityUnit.GetHashCode() : 0);
        }
    }

    public override string ToString()
    {
        // Written as output / input. This throws if either unit is null.
        return OutputSensitivityUnit.Symbol + " / " + InputSensitivityUnit.Symbol;
    }
}
