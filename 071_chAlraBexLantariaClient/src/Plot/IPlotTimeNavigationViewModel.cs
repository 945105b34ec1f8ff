namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Defines an interface for <see cref="PlotViewModel"/>s providing a <see cref="PlotTimeNavigationControlViewModel"/>.
    /// </summary>
    public interface IPlotTimeNavigationViewModel
    {
        /// <summary>
        /// Returns the associated <see see cref="PlotTimeNavigationControlViewModel"/>.
        /// </summary>
        PlotTimeNavigationControlViewModel PlotTimeNavigationControlViewModel { get; }
    }
}
