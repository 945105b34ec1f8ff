/*
 * Closes PlotSettingsPaneBase over the Bode and Corbit settings types, giving those panes
 * parameterless base classes.
 */
namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class DesignableBodePane : PlotSettingsPaneBase<BodePlotSettings>
    {
        public DesignableBodePane()
        {

        }
    }

    public class DesignableCorbitPane : PlotSettingsPaneBase<CorbitPlotSettings>
    {
        public DesignableCorbitPane()
        {

        }
    }
}
