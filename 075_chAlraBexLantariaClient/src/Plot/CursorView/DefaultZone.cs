namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    public enum DefaultZone
    {
        All
    }
}
