/*
 * Keeps the overlaid axis-system layout of a plot consistent for one Y-axis mode.
 * HandleSeriesRemoved detaches the curve data of removed series from every Cartesian 2D axis
 * system, prunes Y axes that are no longer used, and removes and disposes axis systems and groups
 * that end up empty, returning them. CheckAxisSystemGrouping then normalizes what remains. A lone
 * axis system is unwrapped from its group, and several systems are gathered into one single group.
 * Both methods change the plot model's overlaid element list directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    internal static class AxisSystemHelper
    {
        #region public methods

        /// <summary>
        ///     Nettoyage du plotModel detenant des
        ///     ISeries
        ///     qui ont une datasource specifique supprimée.
        /// </summary>
        /// <param name="plotModel"></param>
        /// <param name="seriesList"></param>
        /// <param name="yAxisMode"></param>
        /// <returns>Axis system list with no more series</returns>
        public static IEnumerable<IAxisSystemElement> HandleSeriesRemoved(Plot.PlotModel plotModel,
            IEnumerable<ISeries> seriesList, Plot.YAxisMode yAxisMode)
        {
            // ToList takes a copy, so the RemoveOverlaidAxisSystemElements calls below do not
            // change the collection being looped over. Elements removed earlier in the loop stay
            // in this copy for later series.
            var overlaidAxisSystemElements = plotModel.OverlaidAxisSystemElements[yAxisMode].ToList();
            var emptyAxisSystemElements = new List<IAxisSystemElement>();

            foreach (var removedSeries in seriesList)
            {
                // Les AxisSystemGroup du plot
                foreach (var asg in overlaidAxisSystemElements)
                {
                    var cartesian2DAxisSystems =
                        asg.AxisSystems.OfType<Cartesian2DAxisSystem>().ToArray();

                    for (var i = 0; i < cartesian2DAxisSystems.Length; i++)
                    {
                        var cartesian2DAxisSystem = cartesian2DAxisSystems[i];
                        // The data list is copied before filtering, so RemoveAxisSystemData inside
                        // the loop changes the system's own list without breaking the lazy
                        // enumeration of matches.
                        var axisSystemDataListToRemove =
                            cartesian2DAxisSystem.AxisSystemDataList.ToList()
                                .Where(d => d.Series != null && Equals(d.Series, removedSeries));

                        foreach (var axisSystemData in axisSystemDataListToRemove)
                        {
                            cartesian2DAxisSystem.RemoveAxisSystemData(axisSystemData);
                            axisSystemData.Dispose(); // Do not dispose the series here

                            // After each data removal, every Y axis of this system that no
                            // dimension refers to through this system is dropped. An axis with no
                            // dimensions also passes All and is removed. ToArray is required
                            // because RemoveAxis changes YAxes while it is selected.
                            foreach (var yAxis in cartesian2DAxisSystem.YAxes
                                .Where(yAxis => yAxis.Dimensions.All(d => d.AxisSystemData.AxisSystem != cartesian2DAxisSystem))
                                .ToArray())
                            {
                                cartesian2DAxisSystem.RemoveAxis(AxisId.CartesianY, yAxis);
                            }
                        }

                        // Si aucun axisSystemData
                        if (!cartesian2DAxisSystem.AxisSystemDataList.Any())
                        {
                            // A standalone axis system is taken off the plot directly. One inside
                            // a group is only taken out of that group, and the group itself is
                            // removed from the plot and disposed once it holds no systems.
                            if (asg is AxisSystem)
                            {
                                plotModel.RemoveOverlaidAxisSystemElements(new IAxisSystemElement[]
                                {
                                    cartesian2DAxisSystem
                                }, yAxisMode);
                                emptyAxisSystemElements.Add(cartesian2DAxisSystem);
                            }
                            else if (asg is AxisSystemGroup)
                            {
                                var axisSystemGroup = (AxisSystemGroup) asg;
                                axisSystemGroup.RemoveAxisSystem(cartesian2DAxisSystem);
                                emptyAxisSystemElements.Add(cartesian2DAxisSystem);

                                if (!axisSystemGroup.AxisSystems.Any())
                                {
                                    plotModel.RemoveOverlaidAxisSystemElements(new IAxisSystemElement[]
                                    {
                                        axisSystemGroup
                                    }, yAxisMode);
                                    axisSystemGroup.Dispose();
                                    emptyAxisSystemElements.Add(axisSystemGroup);
                                }
                            }

                            // Disposal happens only after the system has been detached by
                            // whichever branch ran. It is still added to the returned list so the
                            // caller learns it was emptied.
                            cartesian2DAxisSystem.Dispose();
                        }
                    }
                }
            }

            // The result mixes emptied axis systems and emptied groups, all of them already
            // disposed by this method.
            return emptyAxisSystemElements;
        }

        public static void CheckAxisSystemGrouping(Plot.PlotModel plotModel, Plot.YAxisMode yAxisMode)
        {
            // Groups left with no axis systems are removed from the plot before the systems are
            // counted.
            var overlaidAsgWithoutAsm =
                plotModel.OverlaidAxisSystemElements[yAxisMode].OfType<AxisSystemGroup>().Where(g =>
                    !g.AxisSystems.Any());

            if (overlaidAsgWithoutAsm.Any())
            {
                plotModel.RemoveOverlaidAxisSystemElements(overlaidAsgWithoutAsm, yAxisMode);
            }

            var allSystems = plotModel.OverlaidAxisSystemElements[yAxisMode]
                .SelectMany(e => e.AxisSystems).ToList();

            // For example, a plot holding one group with one system A ends up holding A alone, and
            // the old group is disposed. If the only element is already a standalone system,
            // nothing is regrouped.
            if (allSystems.Count == 1)
            {
                if (plotModel.OverlaidAxisSystemElements[yAxisMode].First() is AxisSystemGroup axisSystemGroup)
                {
                    var asm = allSystems.First();
                    plotModel.RemoveOverlaidAxisSystemElements(new IAxisSystemElement[]
                    {
                        axisSystemGroup
                    }, yAxisMode);
                    axisSystemGroup.RemoveAxisSystem(asm);
                    axisSystemGroup.Dispose();
                    plotModel.AddOverlaidAxisSystemElements([asm], yAxisMode);
                }
            }
            else if (allSystems.Count > 1)
            {
                var axisSystemGroups = plotModel.OverlaidAxisSystemElements[yAxisMode].OfType<AxisSystemGroup>();
                var axisSystemGroupCount = axisSystemGroups.Count();
                var axisSystemCount = plotModel.OverlaidAxisSystemElements[yAxisMode].OfType<AxisSystem>().Count();
                // The layout is already one group containing every system, so the method returns
                // early and CheckOverlaidLayout is skipped.
                if (axisSystemGroupCount == 1 && axisSystemCount == 0)
                {
                    return;
                }

                plotModel.RemoveAllOverlaidAxisSystemElements(yAxisMode, false);

                foreach (var axisSystemGroup in axisSystemGroups)
                {
                    axisSystemGroup.Dispose();
                }

                // For example, standalone systems A and B, or a group [A] plus standalone B, end
                // up as one new group [A, B] that replaces every overlaid element.
                var newAxisSystemGroup = new AxisSystemGroup(plotModel);
                allSystems.ForEach(newAxisSystemGroup.AddAxisSystemIfNotExist);
                plotModel.AddOverlaidAxisSystemElements(new IAxisSystemElement[]
                {
                    newAxisSystemGroup
                }, yAxisMode);
            }

            // This runs for the one-system case, for the regrouping case, and when no systems
            // remain at all.
            plotModel.CheckOverlaidLayout(yAxisMode);
        }

        #endregion
    }
}
