/*
 * Shows an error dialog for an exception, wrapped with the caller's message, its short type name
 * in the source and operating-system details in its data. Before the dialog opens, each open form
 * is captured as an image; the save button writes those images as JPEG files to the logger folder,
 * then saves debug information. A clipboard handler rewrites the copied text, and errors are
 * logged rather than thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Utility;
using ch.AlraBex.Lantaria.Winform.Properties;
using Microsoft.SqlServer.MessageBox;

internal static class ExceptionMessageBoxEx
{
	private static readonly Logger _logger = LoggerProvider.GetLogger("ExceptionMessageBoxEx");
	private const string BUTTON_OK = "Ok";
	private const string BUTTON_SAVE = "&Save diagnostic information...";

	/// <summary>
	/// Every exception inside is caught and logged as fatal, so showing the box never throws to the
	/// caller; a null title falls back to the product name.
	/// </summary>
	internal static void Show(IWin32Window owner, string title, string message, Exception ex)
	{
		try
		{
			Dictionary<string, Image> imageList = new Dictionary<string, Image>();

			if (title == null)
				title = Application.ProductName;

			Control ownerControl;

			if (owner != null)
			{
				ownerControl = Control.FromHandle(owner.Handle);
				// When the owner's control belongs to another thread, the box is shown without an
				// owner instead.
				if (ownerControl != null && ownerControl.InvokeRequired)
					owner = null;
			}

			try
			{
				foreach (Form f in Application.OpenForms.OfType<Form>().ToList())
				{
					Form currentForm = f;
					// The capture is cloned because the original is disposed when the using block
					// ends; if two forms share a Name, only the first capture is kept.
					currentForm.InvokeIfRequired(() =>
					{
						using (Image image = ScreenCapture.CaptureWindow(currentForm.Handle))
						{
							if (!imageList.ContainsKey(currentForm.Name))
								imageList.Add(currentForm.Name, (Image)image.Clone());
						}
					});
				}
			}
			catch (Exception e)
			{
				_logger.Error(e);
			}

			ApplicationException applicationException = new ApplicationException(message, ex);

			// If ex is null, GetType in AppendExceptionType throws and the outer catch logs it, so
			// no box is shown.
			applicationException.Source = AppendExceptionType(Resources.ApplicationUnexpectedErrorDefaultTitle, ex);
			try
			{
				foreach (var parameter in DebugInfo.GetOperatingSystemInformation())
					applicationException.Data.Add("Operating System - " + parameter.Key, parameter.Value);
			}
			catch (Exception e)
			{
				_logger.Error(e);
				applicationException.Data.Add("Operating System - Error", e.Message);
			}

			ExceptionMessageBox box = new ExceptionMessageBox(applicationException);

			box.Symbol = ExceptionMessageBoxSymbol.Error;
			box.ShowToolBar = false;
			box.Caption = title;
			box.OnCopyToClipboard += BoxOnCopyToClipboard;

			box.Buttons = ExceptionMessageBoxButtons.Custom;
			// Button1 is the save button and Button2 is Ok, which is also the default.
			box.SetButtonText(BUTTON_SAVE, BUTTON_OK);
			box.DefaultButton = ExceptionMessageBoxDefaultButton.Button2;

			do
			{
				box.Show(owner);

				if (box.CustomDialogResult == ExceptionMessageBoxDialogResult.Button1)
				{
					string entryAssemblyName = ExecutionContext.Instance.EntryAssemblyName.Name;
					foreach (var item in imageList)
					{
						// For entry assembly App and form MainForm this gives App_MainForm with a
						// jpg extension in the default logger path; an older file of that name is
						// deleted first.
						string screenFilename = entryAssemblyName + "_" + item.Key;
						screenFilename = PathEx.CombineExt(LoggerPreferences.GetDefaultLoggerPath(), screenFilename, "jpg");
						FileEx.SafeDelete(screenFilename, 10000);

						item.Value.Save(screenFilename, ImageFormat.Jpeg);
					}

					SaveDebugInfo.Save(owner);
				}
				else if (box.CustomDialogResult == ExceptionMessageBoxDialogResult.Button2)
					break;

			} while (box.ShowToolBar == true);

			imageList.Clear();
		}
		catch (Exception e)
		{
			_logger.Fatal(e);
		}
	}

	private static void BoxOnCopyToClipboard(object sender, CopyToClipboardEventArgs e)
	{
		try
		{
			List<string> excludeItems = new List<string>(new string[] { "Additional Information", "Diagnostic Information", "Referer Chain" });
			// Splitting on CR and LF with empty entries removed also drops blank lines; lines
			// starting with Build Info or equal to one of the three headings are left out.
			string[] stringArray = e.ClipboardText.Split(new char[] { Convert.ToChar("\r"), Convert.ToChar("\n") }, StringSplitOptions.RemoveEmptyEntries);
			StringBuilder stringBuilder = new StringBuilder();

			foreach (string s in stringArray)
			{
				if (!s.StartsWith("Build Info"))
				{
					if (!excludeItems.Contains(s)) //- Excludes others
						stringBuilder.AppendLine(s);
				}
			}
			stringBuilder.AppendLine();

			foreach (var parameter in DebugInfo.GetOperatingSystemInformation())
			{
				stringBuilder.AppendFormat("{0}: {1}", parameter.Key, parameter.Value);
				stringBuilder.AppendLine();
			}

			Clipboard.SetText(stringBuilder.ToString(), TextDataFormat.Text);
			// On failure this stays unset and the clipboard gets the error message instead.
			e.EventHandled = true;
		}
		catch (Exception ex)
		{
			_logger.Error(ex);
			Clipboard.SetText(ex.Message, TextDataFormat.Text);
		}
	}

	private static string AppendExceptionType(string title, Exception ex)
	{
		// Keeps the last dot-separated part of the full type name, so System.IO.IOException gives
		// IOException.
		string[] exceptionName = ex.GetType().ToString().Split('.');
		if (exceptionName.Length > 0)
			title += " - Exception type = " + exceptionName[exceptionName.Length - 1];

		return title;
	}
}
