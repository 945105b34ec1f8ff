namespace ch.AlraBex.Lantaria.Print
{
    public enum CheckSelection
    {
        ActivePlot,
        ActiveView
    }
}
