/*
 * A TextBox that hides its caret via Win32 HideCaret whenever it gains focus, unless
 * IsCaretVisible is true.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls;

public class TextBoxHideCaret : TextBox
{
	public bool IsCaretVisible { get; set; }

	[DllImport("user32.dll")]
	private static extern bool HideCaret(IntPtr hWnd);

	protected override void OnGotFocus(EventArgs e)
	{
		base.OnGotFocus(e);
		if (!IsCaretVisible)
		{
			HideCaret(base.Handle);
		}
	}
}
