/*
 * Which of the two indexes of a two-index series a dimension follows.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    public enum IndexNumberForSeries2Indexes
    {
        None,

        Index1,

        Index2
    }
}
