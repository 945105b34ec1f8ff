namespace ch.AlraBex.Lantaria.Client.Chart
{
    public partial class TrendChart
    {
        private const string REFERENCE_COMPONENT_DEFAULT_CAPTION = "/";
    }
}
