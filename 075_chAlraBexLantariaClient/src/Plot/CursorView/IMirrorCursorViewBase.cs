namespace ch.AlraBex.Lantaria.Client.Plot.CursorView
{
    public interface IMirrorCursorViewBase : ICursorView
    {
    }
}
