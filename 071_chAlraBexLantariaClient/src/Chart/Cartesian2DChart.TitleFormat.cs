namespace ch.AlraBex.Lantaria.Client.Chart
{
    public abstract partial class Cartesian2DChart
    {
        protected const string CHART_TITLE = "{0}";
    }
}
