namespace ch.AlraBex.Lantaria.Winform.Controls
{
    public enum ToolTipType
    {
        InvalidEntry,
        ValueRounded
    }
}
