using System;

namespace ch.AlraBex.Lantaria;

public static partial class SingleExtension
{
    public static int RoundToInt(this float value)
    {
        return (int)Math.Round(value);
    }
}
