namespace ch.AlraBex.Lantaria.Client.Plot.Winform.Lightning;

internal enum LayoutDirection
{
    LeftRight
}
