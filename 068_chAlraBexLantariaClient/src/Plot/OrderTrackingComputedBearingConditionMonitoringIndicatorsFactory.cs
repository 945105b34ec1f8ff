namespace ch.AlraBex.Lantaria.Client.Plot;

internal class OrderTrackingComputedBearingConditionMonitoringIndicatorsFactory : ScalarSingleDataPlotMeasurementsFactory
{
}
