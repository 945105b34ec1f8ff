namespace ch.AlraBex.Lantaria.Client.Plot;

internal class OrderTrackingComputedOrbitPositionIndicatorsFactory : ShaftCenterlineSingleDataPlotMeasurementsFactory
{
}
