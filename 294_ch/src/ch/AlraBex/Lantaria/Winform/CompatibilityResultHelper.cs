using System.Drawing;
using ch.AlraBex.Lantaria.Events;

namespace ch.AlraBex.Lantaria.Winform;

public class CompatibilityResultHelper
{
    public static Image? GetFirmwareCompatibilityIcon(CompatibilityResult compatibilityResult)
    {
        switch (compatibilityResult)
        {
            // TooRecent and TooOld both map to the error icon, and Compatible maps to the
            // warning icon.
            case CompatibilityResult.TooRecent:
            case CompatibilityResult.TooOld:
                return SystemIcons.Error.ToBitmap().ResizeImage(16, 16);
            case CompatibilityResult.Compatible:
                return SystemIcons.Warning.ToBitmap().ResizeImage(16, 16);
            // Any other result yields null, so callers show no icon.
            default:
                return null;
        }
    }
}
