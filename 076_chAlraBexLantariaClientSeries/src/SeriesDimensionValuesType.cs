/*
 * Value types of a series dimension, read through ISeriesDimension.ValuesType.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    public enum SeriesDimensionValuesType
    {
        Float,

        DateTime
    }
}
