/*
 * Maps Overlaid and Separated to the shared GroupAll and UngroupAll instances and throws
 * NotSupportedException for any other display mode value.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public static class PlotDisplayModeExtensions
    {
        public static GroupingType GetGroupingType(this PlotDisplayMode plotDisplayMode)
        {
            switch (plotDisplayMode)
            {
                case PlotDisplayMode.Overlaid:
                    return GroupingType.GroupAll;
                case PlotDisplayMode.Separated:
                    return GroupingType.UngroupAll;
            }

            throw new System.NotSupportedException($"Can't convert plot display mode {plotDisplayMode} to a {nameof(GroupingType)}.");
        }
    }
}
