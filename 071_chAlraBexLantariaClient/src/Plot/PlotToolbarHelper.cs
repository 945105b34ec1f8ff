/*
 * Adds an extension that appends every toolbar link of a series document to a bar, keeping each
 * link's BeginGroup separator flag.
 */
using DevExpress.XtraBars;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public static class PlotToolbarHelper
    {
        public static void UpdatePlotToolbar(this Bar bar, ISeriesDocument seriesDocument)
        {
            foreach (BarItemLink menuItem in seriesDocument.ToolbarMenuItems)
            {
                bar.ItemLinks.Add(menuItem.Item, menuItem.BeginGroup);
            }
        }
    }
}
