using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Wpf.Controls.SensorOrientationEditor;

public static class OrientationEditorDirectionHelper
{
    private static readonly OrientationEditorDirection[] _directions =
    {
        OrientationEditorDirection.Top,
        OrientationEditorDirection.TopRight,
        OrientationEditorDirection.Right,
        OrientationEditorDirection.BottomRight,
        OrientationEditorDirection.Bottom,
        OrientationEditorDirection.BottomLeft,
        OrientationEditorDirection.Left,
        OrientationEditorDirection.TopLeft,
    };

    public static OrientationEditorDirection GetClosestOrientationEditorDirection(this SensorOrientationValue sensorOrientationValue)
    {
        if (sensorOrientationValue == null)
        {
            return OrientationEditorDirection.Unknown;
        }

        if (sensorOrientationValue.IsAxial)
        {
            return OrientationEditorDirection.Center;
        }

        var angle = sensorOrientationValue.ConvertTo(SystemUnitsProvider.Units.Degree);
        var degrees = angle.Convention.ConvertToReference(angle.Unit, angle.Value) % 360f;
        if (degrees < 0f)
        {
            degrees += 360f;
        }

        return _directions[(int)Math.Round(degrees / 45f) % _directions.Length];
    }
}
