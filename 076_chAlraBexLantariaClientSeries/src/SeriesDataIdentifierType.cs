/*
 * Kinds of series data identifier; ISeriesDataIdentifier.Type returns one of these seven values.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    public enum SeriesDataIdentifierType
    {
        CorrelationSeriesDataIdentifier,

        DataEntitySeriesDataIdentifier,

        XCorrelationSeriesDataIdentifier,

        YCorrelationSeriesDataIdentifier,

        SpectrumPeakHoldSeriesDataIdentifier,

        MachineSeriesDataIdentifier,

        StateSeriesDataIdentifier
    }
}
