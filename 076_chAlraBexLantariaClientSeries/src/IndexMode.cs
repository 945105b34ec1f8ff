/*
 * Where a value lies relative to the series' data points.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    public enum IndexMode
    {
        OutOfRange,

        OnDataPoint,

        BetweenTwoPoints
    }
}
