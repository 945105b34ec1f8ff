namespace ch.AlraBex.Lantaria.Client.Plot;

internal class OrderTrackingComputedHarmonicsConditionMonitoringIndicatorsFactory : VectorSingleDataPlotMeasurementsFactory
{
}
