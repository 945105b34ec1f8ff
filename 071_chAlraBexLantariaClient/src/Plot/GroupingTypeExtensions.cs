/*
 * Maps GroupAll to Overlaid and UngroupAll to Separated. GroupingType does not override Equals, so
 * only those exact instances match, and a new instance with the same id throws
 * NotSupportedException.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public static class GroupingTypeExtensions
    {
        public static PlotDisplayMode GetDisplayMode(this GroupingType groupingType)
        {
            if (groupingType.Equals(GroupingType.GroupAll))
            {
                return PlotDisplayMode.Overlaid;
            }
            if (groupingType.Equals(GroupingType.UngroupAll))
            {
                return PlotDisplayMode.Separated;
            }
            throw new System.NotSupportedException($"Can't convert grouping type {groupingType} to a {nameof(PlotDisplayMode)}.");
        }
    }
}
