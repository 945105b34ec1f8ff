/*
 * Removes the circular 2D curves of removed single-index series from a plot's overlaid axis
 * systems for one radial-axis mode, after AxisSystemHelper has handled the removal. For each curve
 * it drops the radial axis once no remaining dimension of that axis system uses it. An axis system
 * left without curves is removed from the plot or from its group and disposed; a group left empty
 * is itself removed and disposed.
 */
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal static class ReplicatedBodePolarAxisSystemHandler
{
    public static void HandleSeriesRemoved(PlotModel plotModel, IEnumerable<ISeries> seriesList, YAxisMode radialAxisMode)
    {
        AxisSystemHelper.HandleSeriesRemoved(plotModel, seriesList, radialAxisMode);
        // Snapshot taken because elements may be removed from the plot while looping.
        var overlaidAxisSystemElements = plotModel.OverlaidAxisSystemElements[radialAxisMode].ToList();
        foreach (var removedSeries in seriesList.OfType<ISeries1Index>())
        {
            foreach (var overlaidAxisSystemElement in overlaidAxisSystemElements)
            {
                var circular2DAxisSystems = overlaidAxisSystemElement.AxisSystems.OfType<Circular2DAxisSystem>().ToList();
                foreach (var circular2DAxisSystem in circular2DAxisSystems)
                {
                    // Copying Curves first lets RemoveCurve change the collection while this lazy
                    // query is enumerated.
                    var curvesToRemove = circular2DAxisSystem.Curves.ToList().Where(curve => Equals(curve.Series, removedSeries));
                    foreach (var curve in curvesToRemove)
                    {
                        var yCurveDimension = (CurveValueDimension)curve[SeriesDimensionType.Amplitude];
                        // Single throws unless exactly one radial axis carries the curve's
                        // amplitude dimension.
                        var radialAxis = circular2DAxisSystem.RadialAxes.Single(a => a.ValueDimensions.Contains(yCurveDimension));
                        circular2DAxisSystem.RemoveCurve(curve);
                        // The axis stays while any of its value dimensions still belongs to this
                        // axis system.
                        if (radialAxis.ValueDimensions.All(d => d.AxisSystemData.AxisSystem != circular2DAxisSystem))
                        {
                            circular2DAxisSystem.RemoveAxis(AxisId.PolarAmplitude, radialAxis);
                        }
                    }
                    if (!circular2DAxisSystem.Curves.Any())
                    {
                        if (overlaidAxisSystemElement is AxisSystem.AxisSystem)
                        {
                            plotModel.RemoveOverlaidAxisSystemElements(new[] { circular2DAxisSystem }, radialAxisMode);
                        }
                        else if (overlaidAxisSystemElement is AxisSystemGroup axisSystemGroup)
                        {
                            axisSystemGroup.RemoveAxisSystem(circular2DAxisSystem);
                            if (!axisSystemGroup.AxisSystems.Any())
                            {
                                plotModel.RemoveOverlaidAxisSystemElements(new[] { axisSystemGroup }, radialAxisMode);
                                axisSystemGroup.Dispose();
                            }
                        }
                        circular2DAxisSystem.Dispose();
                    }
                }
            }
        }
    }
}
