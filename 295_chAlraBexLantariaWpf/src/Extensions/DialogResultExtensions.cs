using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Wpf.Extensions;

public static class DialogResultExtensions
{
    public static bool? ToBoolResult(this DialogResult dialogResult)
    {
        switch (dialogResult)
        {
            case DialogResult.OK:
            case DialogResult.Yes:
                return true;
            case DialogResult.None:
                return null;
            default:
                return false;
        }
    }
}
