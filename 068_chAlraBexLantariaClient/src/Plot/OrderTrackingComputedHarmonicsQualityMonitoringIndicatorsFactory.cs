namespace ch.AlraBex.Lantaria.Client.Plot;

internal class OrderTrackingComputedHarmonicsQualityMonitoringIndicatorsFactory : PhasorSingleDataPlotMeasurementsFactory
{
}
