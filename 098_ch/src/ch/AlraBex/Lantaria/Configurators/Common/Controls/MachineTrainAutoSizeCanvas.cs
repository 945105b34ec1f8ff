using System.Windows;
using System.Windows.Controls;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls;

public class MachineTrainAutoSizeCanvas : Canvas
{
    protected override Size MeasureOverride(Size constraint)
    {
        base.MeasureOverride(constraint);
        double width = 0.0;
        double height = 0.0;
        foreach (UIElement child in InternalChildren)
        {
            double left = GetLeft(child);
            double top = GetTop(child);
            width = System.Math.Max(width, (double.IsNaN(left) ? 0.0 : left) + child.DesiredSize.Width);
            height = System.Math.Max(height, (double.IsNaN(top) ? 0.0 : top) + child.DesiredSize.Height);
        }
        return new Size(width, height);
    }
}
