/*
 * Declares a plot properties pane that exposes its axis pane controller.
 */
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public interface IPlotPropertiesAxisPane : IPlotPropertiesPane
    {
        IAxisPaneController Controller { get; }
    }
}
