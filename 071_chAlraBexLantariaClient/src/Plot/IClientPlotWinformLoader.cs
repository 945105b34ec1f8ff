namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Defines an interface for loading resources of the <see cref="ch.AlraBex.Lantaria.Client.Plot"/> assembly.
    /// </summary>
    public interface IClientPlotWinformLoader
    {
        /// <summary>
        /// Registers the plot factories.
        /// </summary>
        void RegisterPlotFactories();
    }
}
