/*
 * Reports whether Ctrl or Shift is currently held, counting either the left or right key, using
 * WPF keyboard state.
 */
using System.Windows.Input;

namespace ch.AlraBex.Lantaria
{
    public static class KeyboardHelper
    {
        public static bool IsCtrlKeyPressed()
        {
            return Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl);
        }

        public static bool IsShiftKeyPressed()
        {
            return Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift);
        }
    }
}
