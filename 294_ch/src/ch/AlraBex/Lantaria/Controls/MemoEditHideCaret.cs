using System;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Controls

{
  /// <summary>
  ///   Currently there is no way to hide the caret in a memo edit.
  ///   This class is a workaround in order to avoid caret appearing when the control gets the focus.
  /// </summary>
  public partial class MemoEditHideCaret : MemoEdit
  {
    /// <summary>
    ///   Gets or sets whether the caret shall be visible or not.
    /// </summary>
    public bool IsCaretVisible { get; set; }




    /// <summary>
    ///   Hides or displays the Caret when the memo edit gets focus
    /// </summary>
    protected override void OnGotFocus(EventArgs e)
    {
      base.OnGotFocus(e);

      // HideCaret is called after the base handler, so the caret shown on focus is hidden again.
      if (!IsCaretVisible)
      {
        HideCaret();
      }
    }
  }
}
