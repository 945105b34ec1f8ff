namespace ch.AlraBex.Lantaria.Client.Plot;

internal class OrderTrackingComputedTurbineConditionMonitoringIndicatorsFactory : FrequencyLineSingleDataPlotMeasurementsFactory
{
}
