/*
 * Adds two cartesian display options to a cursor view.
 */
namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    public interface ISingleCartesianCursorViewBase : ICursorView
    {
        bool DisplayHorizontalLineOnAllCharts { get; set; }

        bool SnapToPoints { get; set; }
    }
}
