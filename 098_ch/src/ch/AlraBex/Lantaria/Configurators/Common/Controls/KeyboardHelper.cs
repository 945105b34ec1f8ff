using System.Windows.Input;

namespace ch.AlraBex.Lantaria.Configurators.Common.Controls;

public static class KeyboardHelper
{
    public static bool IsShiftKeyPressed()
    {
        return Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
    }

    public static bool IsCtrlKeyPressed()
    {
        return Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
    }
}
