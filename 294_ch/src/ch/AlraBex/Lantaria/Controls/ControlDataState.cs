namespace ch.AlraBex.Lantaria.Controls
{
    public enum ControlDataState
    {
        Empty,
        Partial,
        Full
    }
}
