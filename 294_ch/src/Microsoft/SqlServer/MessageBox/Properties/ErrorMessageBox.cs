/*
 * Shows an exception to the user in an error dialog with an option to save diagnostic information.
 * Show first takes screenshots of every open form while they are still visible. It then wraps the
 * exception in an ApplicationException that carries operating-system details in its Data, and
 * opens the dialog with Save and Ok buttons. Save writes the screenshots as JPEG files and then
 * calls SaveDebugInfo. Copying from the dialog is routed through BoxOnCopyToClipboard, which
 * rewrites the copied text. Failures inside Show are caught and logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Utility;
namespace Microsoft.SqlServer.MessageBox.Properties
{
    internal static class ErrorMessageBox
    {
        /// <summary>
        /// A null title falls back to Application.ProductName. ex must be non-null:
        /// AppendExceptionType calls ex.GetType(), so a null ex lands in the outer catch, which
        /// logs it as fatal and shows no dialog.
        /// </summary>
        internal static void Show(IWin32Window owner, string title, string message, Exception ex)
        {
            try
            {
                if (title == null)
                {
                    title = Application.ProductName;
                }
                if (owner != null)
                {
                    // FromHandle gives null for a handle that is not a WinForms control, and such
                    // an owner is kept. An owner created on another thread is dropped, so the
                    // dialog opens without a parent.
                    Control control = Control.FromHandle(owner.Handle);
                    if (control != null && control.InvokeRequired)
                    {
                        owner = null;
                    }
                }
                // Screenshots are keyed by form name and taken before the dialog exists, so they
                // show the application rather than the error box. When two forms share a name,
                // only the first capture is kept.
                Dictionary<string, Image> imageList = new Dictionary<string, Image>();
                try
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        Form currentForm = form;
                        currentForm.InvokeIfRequired(delegate
                        {
                            using (Image image = ScreenCapture.CaptureWindow(currentForm.Handle))
                            {
                                if (!imageList.ContainsKey(currentForm.Name))
                                {
                                    // The captured image is disposed at the end of the using
                                    // block, so a clone is stored instead.
                                    imageList.Add(currentForm.Name, (Image)image.Clone());
                                }
                            }
                        });
                    }
                }
                catch (Exception ex2)
                {
                    // One failed capture ends the loop, but the dialog still opens with whatever
                    // images were already collected.
                    ErrorMessageBox._logger.Error(ex2);
                }
                ApplicationException ex3 = new ApplicationException(message, ex)
                {
                    Source = ErrorMessageBox.AppendExceptionType(ch.AlraBex.Lantaria.Winform.Properties.Resources.ApplicationUnexpectedErrorDefaultTitle, ex)
                };
                try
                {
                    // Each key gets an "OS - " prefix. Data.Add throws on a duplicate key; entries
                    // added before a failure stay, and "OS - Not Available" records the error
                    // message.
                    foreach (KeyValuePair<string, string> keyValuePair in ch.AlraBex.Lantaria.Configuration.Utils.Helpers.DebugInfo.GetOperatingSystemInformation())
                    {
                        ex3.Data.Add("OS - " + keyValuePair.Key, keyValuePair.Value);
                    }
                }
                catch (Exception ex4)
                {
                    ErrorMessageBox._logger.Error(ex4);
                    ex3.Data.Add("OS - Not Available", ex4.Message);
                }
                ExceptionMessageBox exceptionMessageBox = new ExceptionMessageBox(ex3)
                {
                    Symbol = ExceptionMessageBoxSymbol.Error,
                    ShowToolBar = false,
                    Caption = title
                };
                exceptionMessageBox.OnCopyToClipboard += new CopyToClipboardEventHandler(ErrorMessageBox.BoxOnCopyToClipboard);
                exceptionMessageBox.Buttons = ExceptionMessageBoxButtons.Custom;
                // Button1 is the save button and Button2 is Ok. Making Button2 the default means
                // pressing Enter simply dismisses the dialog.
                exceptionMessageBox.SetButtonText("&Save diagnostic information...", "Ok");
                exceptionMessageBox.DefaultButton = ExceptionMessageBoxDefaultButton.Button2;
                do
                {
                    exceptionMessageBox.Show(owner);
                    if (exceptionMessageBox.CustomDialogResult == ExceptionMessageBoxDialogResult.Button1)
                    {
                        string text = ExecutionContext.Instance.EntryAssemblyName.Name;
                        foreach (KeyValuePair<string, Image> keyValuePair2 in imageList)
                        {
                            // Each file name is the entry assembly name, an underscore and the
                            // form name, placed in the default logger path with a jpg extension.
                            // For example, "App" and "MainForm" give App_MainForm.jpg. Any
                            // existing file is deleted first so the save starts fresh.
                            string text2 = text + "_" + keyValuePair2.Key;
                            text2 = PathEx.CombineExt(LoggerPreferences.GetDefaultLoggerPath(), text2, "jpg");
                            System.IO.FileEx.SafeDelete(text2, 10000);
                            keyValuePair2.Value.Save(text2, ImageFormat.Jpeg);
                        }
                        SaveDebugInfo.Save(owner);
                    }
                    else if (exceptionMessageBox.CustomDialogResult == ExceptionMessageBoxDialogResult.Button2)
                    {
                        break;
                    }
                }
                while (exceptionMessageBox.ShowToolBar);
                imageList.Clear();
            }
            catch (Exception ex5)
            {
                _logger.Fatal(ex5);
            }
        }

        /// <summary>
        /// Splits the copied text into lines, dropping empty lines, lines starting with "— End "
        /// and the three exact lines in list. It then appends a blank line and freshly queried OS
        /// data as "Key: Value" lines. Setting EventHandled marks the copy as done by this handler.
        /// If anything fails, the clipboard receives only the exception message.
        /// </summary>
        private static void BoxOnCopyToClipboard(object sender, CopyToClipboardEventArgs e)
        {
            try
            {
                List<string> list = new List<string>(new string[]
                {
                    "— OS Information —",
                    "OS - ProcessBit",
                    "OS - BaseDirectory"
                });
                StringBuilder stringBuilder = new StringBuilder();
                string[] array = e.ClipboardText.Split(new char[]
                {
                    '\r',
                    '\n'
                }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string text in array)
                {
                    if (!text.StartsWith("— End "))
                    {
                        if (!list.Contains(text))
                        {
                            stringBuilder.AppendLine(text);
                        }
                    }
                }
                stringBuilder.AppendLine();
                foreach (KeyValuePair<string, string> keyValuePair in ch.AlraBex.Lantaria.Configuration.Utils.Helpers.DebugInfo.GetOperatingSystemInformation())
                {
                    stringBuilder.AppendFormat("{0}: {1}", keyValuePair.Key, keyValuePair.Value);
                    stringBuilder.AppendLine();
                }
                Clipboard.SetText(stringBuilder.ToString(), TextDataFormat.Text);
                e.EventHandled = true;
            }
            catch (Exception ex)
            {
                ErrorMessageBox._logger.Error(ex);
                Clipboard.SetText(ex.Message, TextDataFormat.Text);
            }
        }

        /// <summary>
        /// The last dot-separated segment of the full type name is appended; for example, "Error"
        /// with a System.IO.IOException gives "Error, IOException". Split always returns at least
        /// one element, so the length check always passes.
        /// </summary>
        private static string AppendExceptionType(string title, Exception ex)
        {
            string[] array = ex.GetType().ToString().Split(new char[]
            {
                '.'
            });
            if (array.Length != 0)
            {
                title = title + ", " + array[array.Length - 1];
            }
            return title;
        }

        private const string BUTTON_SAVE = "&Save diagnostic information...";

        private const string BUTTON_OK = "Ok";

        private static readonly Logger _logger = LoggerProvider.GetLogger("ExceptionMessageBox");
    }
}
