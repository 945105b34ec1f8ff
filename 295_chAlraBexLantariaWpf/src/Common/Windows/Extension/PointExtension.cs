using System.Windows;
using ch.AlraBex.Lantaria.Points;

namespace ch.AlraBex.Lantaria.Common.Windows.Extension;

public static class PointExtension
{
    public static Point ToWindowsPoint(this Point2D? point)
    {
        return point.HasValue ? new Point(point.Value.X, point.Value.Y) : new Point();
    }

    public static Point2D ToPoint2D(this Point point)
    {
        return new Point2D(point.X, point.Y);
    }
}
