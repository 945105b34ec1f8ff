namespace ch.AlraBex.Lantaria.Client.Series
{
    public interface IClosedSeries : ISeries1Index
    {
    }
}
