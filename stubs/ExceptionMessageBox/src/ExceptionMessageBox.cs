// Stand-in for Microsoft.SqlServer.MessageBox: an exception message box shown as a plain WinForms dialog
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.SqlServer.MessageBox
{
	public enum ExceptionMessageBoxSymbol
	{
		None,
		Information,
		Warning,
		Error,
		Question
	}

	public enum ExceptionMessageBoxButtons
	{
		OK,
		OKCancel,
		YesNo,
		YesNoCancel,
		AbortRetryIgnore,
		RetryCancel,
		Custom
	}

	public enum ExceptionMessageBoxDefaultButton
	{
		Button1,
		Button2,
		Button3,
		Button4,
		Button5
	}

	public enum ExceptionMessageBoxDialogResult
	{
		None,
		Button1,
		Button2,
		Button3,
		Button4,
		Button5
	}

	public class CopyToClipboardEventArgs : EventArgs
	{
		public CopyToClipboardEventArgs(string clipboardText)
		{
			ClipboardText = clipboardText;
		}

		public string ClipboardText { get; }

		public bool EventHandled { get; set; }
	}

	public delegate void CopyToClipboardEventHandler(object sender, CopyToClipboardEventArgs e);

	public class ExceptionMessageBox
	{
		private string[] m_buttonTexts = new string[0];

		public ExceptionMessageBox()
		{
		}

		public ExceptionMessageBox(Exception exception)
		{
			Message = exception;
		}

		public event CopyToClipboardEventHandler OnCopyToClipboard;

		public Exception Message { get; set; }

		public string Caption { get; set; }

		public string Text
		{
			get
			{
				return Message?.Message ?? string.Empty;
			}
		}

		public ExceptionMessageBoxSymbol Symbol { get; set; }

		public ExceptionMessageBoxButtons Buttons { get; set; }

		public ExceptionMessageBoxDefaultButton DefaultButton { get; set; }

		public ExceptionMessageBoxDialogResult CustomDialogResult { get; private set; }

		public bool ShowToolBar { get; set; } = true;

		public bool Checked { get; set; }

		public object Tag { get; set; }

		public void SetButtonText(params string[] texts)
		{
			m_buttonTexts = texts ?? new string[0];
		}

		public DialogResult Show(IWin32Window owner)
		{
			CustomDialogResult = ExceptionMessageBoxDialogResult.None;
			using (ExceptionMessageBoxForm form = new ExceptionMessageBoxForm(this, GetButtonTexts()))
			{
				DialogResult result = owner != null ? form.ShowDialog(owner) : form.ShowDialog();
				if (Buttons == ExceptionMessageBoxButtons.Custom)
				{
					CustomDialogResult = form.PressedButton < 0 ? ExceptionMessageBoxDialogResult.None : (ExceptionMessageBoxDialogResult)(form.PressedButton + 1);
					return DialogResult.OK;
				}
				return result;
			}
		}

		internal string[] GetButtonTexts()
		{
			switch (Buttons)
			{
			case ExceptionMessageBoxButtons.Custom:
				return m_buttonTexts.Length == 0 ? new string[] { "OK" } : m_buttonTexts;
			case ExceptionMessageBoxButtons.OKCancel:
				return new string[] { "OK", "Cancel" };
			case ExceptionMessageBoxButtons.YesNo:
				return new string[] { "&Yes", "&No" };
			case ExceptionMessageBoxButtons.YesNoCancel:
				return new string[] { "&Yes", "&No", "Cancel" };
			case ExceptionMessageBoxButtons.AbortRetryIgnore:
				return new string[] { "&Abort", "&Retry", "&Ignore" };
			case ExceptionMessageBoxButtons.RetryCancel:
				return new string[] { "&Retry", "Cancel" };
			default:
				return new string[] { "OK" };
			}
		}

		internal DialogResult GetDialogResult(int index)
		{
			switch (Buttons)
			{
			case ExceptionMessageBoxButtons.OKCancel:
				return index == 0 ? DialogResult.OK : DialogResult.Cancel;
			case ExceptionMessageBoxButtons.YesNo:
				return index == 0 ? DialogResult.Yes : DialogResult.No;
			case ExceptionMessageBoxButtons.YesNoCancel:
				return index == 0 ? DialogResult.Yes : (index == 1 ? DialogResult.No : DialogResult.Cancel);
			case ExceptionMessageBoxButtons.AbortRetryIgnore:
				return index == 0 ? DialogResult.Abort : (index == 1 ? DialogResult.Retry : DialogResult.Ignore);
			case ExceptionMessageBoxButtons.RetryCancel:
				return index == 0 ? DialogResult.Retry : DialogResult.Cancel;
			default:
				return DialogResult.OK;
			}
		}

		internal string GetClipboardText()
		{
			StringBuilder stringBuilder = new StringBuilder();
			if (!string.IsNullOrEmpty(Caption))
			{
				stringBuilder.AppendLine("TITLE: " + Caption);
			}
			for (Exception exception = Message; exception != null; exception = exception.InnerException)
			{
				stringBuilder.AppendLine(exception.Message);
				if (!string.IsNullOrEmpty(exception.Source))
				{
					stringBuilder.AppendLine(exception.Source);
				}
				foreach (DictionaryEntry entry in exception.Data)
				{
					stringBuilder.AppendLine(entry.Key + ": " + entry.Value);
				}
			}
			return stringBuilder.ToString();
		}

		internal void CopyToClipboard()
		{
			CopyToClipboardEventArgs e = new CopyToClipboardEventArgs(GetClipboardText());
			OnCopyToClipboard?.Invoke(this, e);
			if (!e.EventHandled)
			{
				Clipboard.SetText(e.ClipboardText, TextDataFormat.Text);
			}
		}

		internal Icon GetSymbolIcon()
		{
			switch (Symbol)
			{
			case ExceptionMessageBoxSymbol.Information:
				return SystemIcons.Information;
			case ExceptionMessageBoxSymbol.Warning:
				return SystemIcons.Warning;
			case ExceptionMessageBoxSymbol.Error:
				return SystemIcons.Error;
			case ExceptionMessageBoxSymbol.Question:
				return SystemIcons.Question;
			default:
				return null;
			}
		}
	}
}
