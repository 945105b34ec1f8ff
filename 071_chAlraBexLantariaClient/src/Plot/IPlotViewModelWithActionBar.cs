namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Defines an interface for plot view models having an action bar.
    /// </summary>
    public interface IPlotViewModelWithActionBar
    {
        /// <summary>
        /// Returns the <see cref="IActionBarViewModel"/> associated to this view model.
        /// </summary>
        IActionBarViewModel ActionBarViewModel { get; }
    }
}
