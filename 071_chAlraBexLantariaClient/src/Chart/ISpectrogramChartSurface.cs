namespace ch.AlraBex.Lantaria.Client.Chart
{
    /// <summary>
    /// Defines a simple chart surface where all the coordinates are computed on the fly and drawn in a callback method.
    /// </summary>
    public interface ISpectrogramChartSurface
    {
        /// <summary>
        /// Refreshes the place where the chart is drawn.
        /// </summary>
        void Refresh();
    }
}
