namespace ch.AlraBex.Lantaria.Common.Windows.Extension;

public static class ColorExtension
{
    public static System.Drawing.Color ToDrawingColor(this System.Windows.Media.Color color)
    {
        return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
    }
}
