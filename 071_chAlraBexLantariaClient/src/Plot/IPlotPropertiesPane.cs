namespace ch.AlraBex.Lantaria.Client.Plot
{
    public interface IPlotPropertiesPane
    {
        IPlotPropertiesController Controller { get; }
    }
}
