/*
 * Lists a center, four sides, four corners and Unknown as orientation editor directions.
 */
namespace ch.AlraBex.Lantaria.Wpf.Controls.SensorOrientationEditor;

public enum OrientationEditorDirection
{
    Unknown,
    Center,
    Top,
    TopRight,
    Right,
    BottomRight,
    Bottom,
    BottomLeft,
    Left,
    TopLeft,
}
