namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    public partial class ValueAxis
    {
        public string GetTitle()
        {
            return DimensionName;
        }
    }
}
