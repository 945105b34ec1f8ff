/*
 * Dividing by one written with 28 decimal zeros strips trailing zeros: 1.500m becomes 1.5m.
 */
namespace ch.AlraBex.Lantaria.Extension;

public static class DecimalExtension
{
    public static decimal Normalize(this decimal value)
    {
        return value / 1.0000000000000000000000000000m;
    }
}
