/*
 * Codes naming which line style property changed; NONE is -1, apart from the positive change
 * codes.
 */
namespace ch.AlraBex.Lantaria.Client
{
    public enum LineStyleChangedNotifyCode
    {
        NONE = -1,
        COLOR_CHANGE_CODE = 1,
        LINE_WIDTH_CHANGE_CODE = 2,
        MARKER_CHANGE_CODE = 3,
        MARKER_VISIBLE_CHANGE = 4,
        LINE_PATTERN_CHANGE_CODE = 5,
        BASE_LINE_PATTERN_CHANGE_CODE = 6
    }
}
