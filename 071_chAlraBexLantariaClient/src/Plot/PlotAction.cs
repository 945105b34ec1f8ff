/*
 * Lists the mouse modes of a plot.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public enum PlotAction
    {
        /// <summary>
        /// First member, so it is the default value.
        /// </summary>
        Selection,
        Zoom,
        Panning,
    }
}
