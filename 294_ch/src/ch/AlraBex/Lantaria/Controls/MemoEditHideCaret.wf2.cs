using System;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Controls
{
  public partial class MemoEditHideCaret : MemoEdit
  {
    [DllImport("user32.dll", EntryPoint = "HideCaret")]
    private static extern bool HideCaret(IntPtr hWnd);

    private void HideCaret()
    {
      try
      {
        HideCaret(TextBox.Handle);
      }
      catch (DllNotFoundException)
      {
      }
      catch (EntryPointNotFoundException)
      {
      }
    }
  }
}
