/*
 * Wraps DevExpress XtraMessageBox and WinForms dialogs in static helpers for information,
 * question, warning and error boxes, plus result dialogs and an exception dialog. Most overloads
 * only fix the buttons and icon and pass through to Show. Show fills a null owner with a wrapper
 * around the active window's handle and a null title with a name built from the process name, then
 * formats the title before display. Unhandled exceptions take their own path to an exception box
 * unless they are ApplicationException. No state is kept between calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ch.AlraBex.Lantaria.Winform.Properties;
using Lantaria.Winform;

namespace ch.AlraBex.Lantaria.Forms
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    public static class LantariaMessageBox
    {
        /// <summary>
        /// Every message overload ends here, and only message is required. Example: with owner and
        /// title both null, the owner becomes the active window wrapper and the title is derived
        /// from the process name. FormatTitle then trims trailing dots and title-cases that title.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            if (owner == null)
            {
                owner = GetActiveWindow();
            }

            if (title == null)
            {
                title = GetDefaultTitle();
            }

            return owner == null
                ? XtraMessageBox.Show(message, FormatTitle(title), buttons, icon)
                : XtraMessageBox.Show(owner, message, FormatTitle(title), buttons, icon);
        }

        /// <summary>
        /// The short overloads pass null for the owner or title they lack. Show resolves those
        /// nulls, so the defaults are decided in one place.
        /// </summary>
        public static void ShowInformation(string message)
        {
            ShowInformation(null, null, message);
        }

        public static void ShowInformation(IWin32Window owner, string message)
        {
            ShowInformation(owner, null, message);
        }

        public static void ShowInformation(string title, string message)
        {
            ShowInformation(null, title, message);
        }

        public static void ShowInformation(IWin32Window owner, string title, string message)
        {
            Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowQuestionYesNo(string message)
        {
            return ShowQuestionYesNo(null, null, message);
        }

        public static DialogResult ShowQuestionYesNo(IWin32Window owner, string message)
        {
            return ShowQuestionYesNo(owner, null, message);
        }

        public static DialogResult ShowQuestionYesNo(string title, string message)
        {
            return ShowQuestionYesNo(null, title, message);
        }
        
        public static DialogResult ShowQuestionYesNo(IWin32Window owner, string title, string message)
        {
            return Show(owner, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowQuestionYesNoCancel(string message)
        {
            return ShowQuestionYesNoCancel(null, null, message);
        }

        public static DialogResult ShowQuestionYesNoCancel(IWin32Window owner, string message)
        {
            return ShowQuestionYesNoCancel(owner, null, message);
        }

        public static DialogResult ShowQuestionYesNoCancel(string title, string message)
        {
            return ShowQuestionYesNoCancel(null, title, message);
        }

        public static DialogResult ShowQuestionYesNoCancel(IWin32Window owner, string title, string message)
        {
            return Show(owner, message, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult ShowQuestionOkCancel(string title, string message)
        {
            return ShowQuestionOkCancel(null, title, message);
        }

        public static DialogResult ShowQuestionOkCancel(IWin32Window owner, string title, string message)
        {
            return Show(owner, message, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        public static void ShowWarning(string message)
        {
            ShowWarning(null, null, message);
        }

        public static void ShowWarning(IWin32Window owner, string message)
        {
            ShowWarning(owner, null, message);
        }

        public static void ShowWarning(string title, string message)
        {
            ShowWarning(null, title, message);
        }

        public static void ShowWarning(IWin32Window owner, string title, string message)
        {
            Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowWarningYesNo(string message)
        {
            return ShowWarningYesNo(null, null, message);
        }

        public static DialogResult ShowWarningYesNo(IWin32Window owner, string message)
        {
            return ShowWarningYesNo(owner, null, message);
        }

        public static DialogResult ShowWarningYesNo(string title, string message)
        {
            return ShowWarningYesNo(null, title, message);
        }

        public static DialogResult ShowWarningYesNo(IWin32Window owner, string title, string message)
        {
            return Show(owner, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowWarningYesNoCancel(string message)
        {
            return ShowWarningYesNoCancel(null, null, message);
        }

        public static DialogResult ShowWarningYesNoCancel(IWin32Window owner, string message)
        {
            return ShowWarningYesNoCancel(owner, null, message);
        }

        public static DialogResult ShowWarningYesNoCancel(string title, string message)
        {
            return ShowWarningYesNoCancel(null, title, message);
        }

        public static DialogResult ShowWarningYesNoCancel(IWin32Window owner, string title, string message)
        {
            return Show(owner, message, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
        }

        public static DialogResult ShowWarningAbortRetryIgnore(string title, string message)
        {
            return ShowWarningAbortRetryIgnore(null, title, message);
        }

        public static DialogResult ShowWarningAbortRetryIgnore(IWin32Window owner, string title, string message)
        {
            return Show(owner, message, title, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning);
        }

        public static void ShowError(string message)
        {
            ShowError(null, null, message);
        }

        public static void ShowError(IWin32Window owner, string message)
        {
            ShowError(owner, null, message);
        }

        public static void ShowError(string title, string message)
        {
            ShowError(null, title, message);
        }

        public static void ShowError(IWin32Window owner, string title, string message)
        {
            Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The exception overloads turn the exception into text with
        /// ExceptionHelper.ExceptionMessage and then show an ordinary OK error box.
        /// </summary>
        public static void ShowError(Exception ex)
        {
            ShowError(null, null, FormatExceptionMessage(ex));
        }

        public static void ShowError(IWin32Window owner, Exception ex)
        {
            ShowError(owner, null, FormatExceptionMessage(ex));
        }

        public static void ShowError(string title, Exception ex)
        {
            ShowError(null, title, FormatExceptionMessage(ex));
        }

        public static void ShowError(IWin32Window owner, string title, Exception ex)
        {
            ShowError(owner, title, FormatExceptionMessage(ex));
        }

        public static DialogResult ShowErrorYesNo(string message)
        {
            return ShowErrorYesNo(null, null, message);
        }

        public static DialogResult ShowErrorYesNo(IWin32Window owner, string message)
        {
            return ShowErrorYesNo(owner, null, message);
        }

        public static DialogResult ShowErrorYesNo(string title, string message)
        {
            return ShowErrorYesNo(null, title, message);
        }

        public static DialogResult ShowErrorYesNo(IWin32Window owner, string title, string message)
        {
            return Show(owner, message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
        }

        public static void ShowUnhandledError(Exception ex)
        {
            ShowUnhandledError(null, null, null, ex);
        }

        public static void ShowUnhandledError(string message, Exception ex)
        {
            ShowUnhandledError(null, null, message, ex);
        }
        
        public static void ShowUnhandledError(IWin32Window owner, Exception ex)
        {
            ShowUnhandledError(owner, null, null, ex);
        }

        public static void ShowUnhandledError(IWin32Window owner, string message, Exception ex)
        {
            ShowUnhandledError(owner, null, message, ex);
        }

        /// <summary>
        /// An ApplicationException is treated as an expected error and gets the plain error box.
        /// That box shows the caller's message if one is given, otherwise the exception text. Any
        /// other exception goes to ExceptionMessageBoxEx, with the resource text for an unexpected
        /// error when message is null.
        /// </summary>
        public static void ShowUnhandledError(IWin32Window owner, string title, string message, Exception ex)
        {
            if (ex is ApplicationException)
            {
                if (message == null)
                {
                    ShowError(owner, title, ex);
                }
                else
                {
                    ShowError(owner, title, message);
                }
                // Returning here keeps an ApplicationException from also opening the exception box
                // below.
                return;
            }

            // ExceptionMessageBoxEx does not go through Show, so the owner and title are resolved
            // here the same way Show resolves them.
            if (owner == null)
            {
                owner = GetActiveWindow();
            }

            if (title == null)
            {
                title = GetDefaultTitle();
            }

            ExceptionMessageBoxEx.Show(owner, FormatTitle(title), message ?? Resources.ApplicationUnexpectedErrorMessage, ex);
        }


        /// <summary>
        /// 显示指定类型的“对话框”模式的对话框，使其显示在其他窗口的顶部。
        /// </summary>
        /// <param name="owner">将拥有模式对话框的窗口。如果这是空引用，则将自动使用当前活动的窗户</param>
        /// <param name="dialog">要显示的对话框</param>
        /// <returns>用户选择的对话框结果</returns>
        public static DialogResult ShowDialogCentered(IWin32Window owner, CommonDialog dialog)
        {
            // Only the owner is filled in here, because CommonDialog has no StartPosition to
            // center on it.
            if (owner == null)
            {
                owner = GetActiveWindow();
            }

            return dialog.ShowDialog(owner);
        }


        /// <summary>
        /// 显示指定的表单为“对话框”模式对话框，该模式对话框顶部显示其指定的父窗口。
        /// </summary>
        /// <param name="form">要作为一个显示对话的形式</param>
        /// <returns> System.Windows.Forms.DialogResult 之一中的值 System.Windows.Forms.DialogResult </returns>
        public static DialogResult ShowDialogCentered(Form form)
        {
            // This overload always uses the active window as owner. CenterParent places the form
            // over that owner when it is shown modally.
            IWin32Window owner = GetActiveWindow();
            form.StartPosition = FormStartPosition.CenterParent;
            return form.ShowDialog(owner);
        }

        /// <summary>
        /// 显示指定类型的“对话框”模式的对话框，使其显示在其他窗口的顶部。
        /// </summary>
        /// <param name="owner">将拥有模式对话框的窗口。如果这是空引用，则将自动使用当前活动的窗户</param>
        /// <param name="form">要作为一个显示对话的形式</param>
        /// <returns>System.Windows.Forms.DialogResult 之一中的值 System.Windows.Forms.DialogResult </returns>
        public static DialogResult ShowDialogCentered(IWin32Window owner, Form form)
        {
            if (owner == null)
            {
                owner = GetActiveWindow();
            }

            // StartPosition has to be set before ShowDialog, since it only affects where the form
            // first appears.
            form.StartPosition = FormStartPosition.CenterParent;
            return form.ShowDialog(owner);
        }

        public static void ShowResultDialog(IWin32Window owner, string description, System.Collections.Generic.IEnumerable<ResultInfo> resultItems)
        {
            ShowResultDialog(owner, null, description, resultItems);
        }


        /// <summary>
        /// Modal: ShowDialog blocks until the user closes the dialog, and the using block disposes
        /// it afterwards.
        /// </summary>
        public static void ShowResultDialog(IWin32Window owner, string title, string description, System.Collections.Generic.IEnumerable<ResultInfo> resultItems)
        {
            if (owner == null)
            {
                owner = GetActiveWindow();
            }

            if (title == null)
            {
                title = GetDefaultTitle();
            }

            using (ResultDialog resultDialog = new ResultDialog())
            {
                resultDialog.Text = title;
                resultDialog.Description = description;
                resultDialog.Items = resultItems;
                resultDialog.ShowDialog(owner);
            }
        }

        public static void ShowResult(IWin32Window owner, string description, System.Collections.Generic.IEnumerable<ResultInfo> resultItems)
        {
            ShowResult(owner, null, description, resultItems);
        }


        /// <summary>
        /// Modeless variant: the dialog is shown and the method returns at once, so it is not
        /// disposed here and stays open under its owner.
        /// </summary>
        public static void ShowResult(IWin32Window owner, string title, string description, System.Collections.Generic.IEnumerable<ResultInfo> resultItems)
        {
            if (owner == null)
            {
                owner = GetActiveWindow();
            }

            if (title == null)
            {
                title = GetDefaultTitle();
            }

            ResultDialog resultDialog = null;
            try
            {
                resultDialog = new ResultDialog
                {
                    Text = title,
                    Description = description,
                    Items = resultItems
                };
                resultDialog.Show(owner);
            }
            catch
            {
                // If building or showing the dialog fails, any partly built dialog is disposed.
                // The exception is caught and not rethrown, so callers get no sign of the failure.
                resultDialog?.Dispose();
            }
        }

        private static string FormatExceptionMessage(Exception ex)
        {
            return ExceptionHelper.ExceptionMessage(ex, false);
        }

        /// <summary>
        /// Wraps the handle from NativeMethods.GetActiveWindow so it can serve as an owner. A new
        /// wrapper is made on every call.
        /// </summary>
        public static IWin32Window GetActiveWindow()
        {
            return new WindowWrapper(NativeMethods.GetActiveWindow());
        }

        /// <summary>
        /// Builds a title from the process name, for example "Lantaria.MessPCServiceMonitor" becomes
        /// "ServiceMonitor", then "Service Monitor", then "LANTARIAService Monitor".
        /// </summary>
        private static string GetDefaultTitle()
        {
            try
            {
                string result;
                // The Process object is disposed as soon as its name is read, since nothing else
                // from it is needed.
                using (Process currentProcess = Process.GetCurrentProcess())
                {
                    result = Path.GetFileNameWithoutExtension(currentProcess.ProcessName);
                }

                result = result.Replace("Lantaria.", string.Empty);
                result = result.Replace("MessPC", string.Empty);
                for (int i = 0; i < result.Length; i++)
                {
                    // A space goes before each upper-case letter that follows a non-upper-case
                    // one, so runs of capitals stay together. After inserting at i, the letter
                    // moves to i + 1. Stepping past it keeps the next pass from seeing it after
                    // the new space and inserting again without end.
                    if (i > 0 && char.IsUpper(result[i]) && !char.IsUpper(result[i - 1]))
                    {
                        result = result.Insert(i, " ");
                        i += " ".Length;
                    }
                }

                result = result.Insert(0, "LANTARIA");
                return result;
            }
            catch
            {
                // Any failure while building the name falls back to the product name, so a title
                // is always returned.
                return Application.ProductName;
            }
        }

        /// <summary>
        /// ToTitleCase upper-cases the first letter of each word and lower-cases the rest, leaving
        /// only all-capital words alone, which is why the acronym is restored afterwards. Example:
        /// "lantaria setup." becomes "lantaria setup", then "Lantaria Setup", then "LANTARIA
        /// Setup".
        /// </summary>
        private static string FormatTitle(string title)
        {
            // Null becomes empty so the string calls below can run on it.
            if (title == null)
            {
                title = string.Empty;
            }

            // remove all trailing dots
            title = title.TrimEnd('.');

            // transform to Title-Case
            title = Thread.CurrentThread.CurrentUICulture.TextInfo.ToTitleCase(title);

            // replace the acronyme "Lantaria"
            title = title.Replace("Lantaria", "LANTARIA");

            return title;
        }

        /// <summary>
        /// 只有的构造函数传递的基类IWin32Window对象和一个只读属性。IWin32Window界面 [ C #对话框]。
        /// </summary>
        private class WindowWrapper : IWin32Window
        {
            /// <summary>
            /// Holds a raw window handle so it can be passed where WinForms expects an
            /// IWin32Window. The handle is set once and never changed.
            /// </summary>
            public WindowWrapper(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle
            {
                get;
            }
        }
    }
}
