using System;

namespace ch.AlraBex.Lantaria;

public static partial class SingleExtension
{
    public static int RoundToInt(this float value)
    {
        return (int)Math.Round(value);
    }

    public static AngleValue Degrees(this float value)
    {
        return new AngleValue(value, SystemUnitsProvider.Units.Degree, AngleConvention.DefaultConvention);
    }

    public static AngleValue Deg(this float value)
    {
        return value.Degrees();
    }
}
