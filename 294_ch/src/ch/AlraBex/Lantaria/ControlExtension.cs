/*
 * Extension helpers for Windows Forms controls. They move delegates onto a control's UI thread,
 * walk the control tree up or down, add list-view extended styles through native messages, and run
 * background work with a busy cursor, optional disabling and error dialogs. ExecuteTask makes its
 * UI changes through Invoke. Every concurrent ExecuteTask run shares the static _currentTasks
 * list, so the busy cursor is cleared only when the last run finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria;

public static partial class ControlExtension
{
    /// <summary>
    /// Bit flags that callers OR together and pass to SetExtendedStyle; each value is a distinct
    /// power of two, so several can be added in one call.
    /// </summary>
    [Flags]
    public enum ListViewExtendedStyles
    {
        GridLines = 1,
        SubItemImages = 2,
        CheckBoxes = 4,
        TrackSelect = 8,
        HeaderDragDrop = 16,
        FullRowSelect = 32,
        OneClickActivate = 64,
        TwoClickActivate = 128,
        FlatsB = 256,
        Regional = 512,
        InfoTip = 1024,
        UnderlineHot = 2048,
        UnderlineCold = 4096,
        MultilWorkAreas = 8192,
        LabelTip = 16384,
        BorderSelect = 32768,
        DoubleBuffer = 65536,
        HideLabels = 131072,
        SingleRow = 262144,
        SnapToGrid = 524288,
        SimpleSelect = 1048576
    }

    /// <summary>
    /// Message codes sent through SendMessage; the get and set style messages are used as a
    /// read-modify-write pair.
    /// </summary>
    private enum ListViewMessages
    {
        First = 4096,
        SetExtendedStyle = 4150,
        GetExtendedStyle = 4151
    }

    /// <summary>
    /// Ids of ExecuteTask runs still in progress, shared across all controls; it is always locked
    /// before use because runs can overlap on different threads.
    /// </summary>
    private static readonly List<Guid> _currentTasks = new List<Guid>();

    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(ControlExtension));

    /// <summary>
    /// From another thread, worker runs on the UI thread through a blocking Invoke and the boxed
    /// result is cast back to T; on the UI thread worker is called directly.
    /// </summary>
    public static T InvokeIfRequired<T>(this Control control, Func<T> worker)
    {
        if (control.InvokeRequired)
        {
            return (T)control.Invoke(worker);
        }
        return worker();
    }

    public static bool IsInDesignMode(this Control control)
    {
        // Reads the process-wide license usage mode, so the control argument is not consulted and
        // every control gives the same answer.
        return LicenseManager.UsageMode == LicenseUsageMode.Designtime;
    }

    /// <summary>
    /// Returns descendants of type T found depth-first, each parent before its children; the
    /// starting control is never included, and the list is empty when nothing matches.
    /// </summary>
    public static IEnumerable<T> GetAllControls<T>(this Control control) where T : Control
    {
        List<T> foundControls = new List<T>();
        GetAllControls(control, foundControls);
        return foundControls;
    }

    /// <summary>
    /// Starts above the control and returns the nearest ancestor of type T, or null at the top of
    /// the tree; the control itself is not tested.
    /// </summary>
    public static T GetParent<T>(this Control control) where T : Control
    {
        Control parent = control;
        while ((parent = parent.Parent) != null)
        {
            if (parent is T)
            {
                return (T)parent;
            }
        }
        return null;
    }

    [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
    private static extern int SendMessage(IntPtr handle, int messg, int wparam, int lparam);

    public static void SetExtendedStyle(this ListView control, ListViewExtendedStyles exStyle)
    {
        // Reading the current styles and OR-ing in the new bits keeps the styles already set; this
        // method can only add bits, never clear them.
        ListViewExtendedStyles styles = (ListViewExtendedStyles)SendMessage(control.Handle, (int)ListViewMessages.GetExtendedStyle, 0, 0);
        styles |= exStyle;
        SendMessage(control.Handle, (int)ListViewMessages.SetExtendedStyle, 0, (int)styles);
    }

    public static void EnableDoubleBuffer(this ListView control)
    {
        ListViewExtendedStyles styles = (ListViewExtendedStyles)SendMessage(control.Handle, (int)ListViewMessages.GetExtendedStyle, 0, 0);
        // Adds BorderSelect along with DoubleBuffer and leaves every other current bit unchanged.
        styles |= ListViewExtendedStyles.BorderSelect;
        styles |= ListViewExtendedStyles.DoubleBuffer;
        SendMessage(control.Handle, (int)ListViewMessages.SetExtendedStyle, 0, (int)styles);
    }

    /// <summary>
    /// Wraps action for MonitoredTask under the given description. An exception from action is
    /// logged and reported in a message box on the control rather than rethrown. While any run is
    /// active the cursor shows executionCursor or AppStarting.
    /// </summary>
    public static Task ExecuteTask(this Control control, Action action, Logger logger, string taskDescription, bool disableDuringExecution = false, Cursor executionCursor = null)
    {
        return MonitoredTask.ExecuteTask(delegate
        {
            Guid guid = Guid.NewGuid();
            lock (_currentTasks)
            {
                // Registering before any work lets the finally block tell whether other runs still
                // need the busy cursor.
                _currentTasks.Add(guid);
            }
            try
            {
                Cursor.Current = ((executionCursor != null) ? executionCursor : Cursors.AppStarting);
                if (disableDuringExecution)
                {
                    // Goes through Invoke so that Enabled is changed on the thread that owns the
                    // control.
                    control.Invoke((Action)delegate
                    {
                        control.Enabled = false;
                    });
                }
                action();
            }
            catch (ApplicationException messageBoxException)
            {
                logger.Error(messageBoxException);
                // A disposed control, or one without a window handle, cannot Invoke, so in that
                // case the error is only logged.
                if (!control.IsDisposed && control.IsHandleCreated)
                {
                    string message = messageBoxException.Message;
                    // An LantariaException flagged IsOnlyWarning gets a warning box. Any other
                    // ApplicationException shows its message as an error.
                    if (messageBoxException is LantariaException lantariaException && lantariaException.IsOnlyWarning)
                    {
                        control.Invoke((Action)delegate
                        {
                            LantariaMessageBox.ShowWarning(control, message);
                        });
                    }
                    else
                    {
                        control.Invoke((Action)delegate
                        {
                            LantariaMessageBox.ShowError(control, message);
                        });
                    }
                }
            }
            catch (Exception ex2)
            {
                // Copied into a local so that the dialog delegate captures it.
                Exception ex = ex2;
                logger.Error(ex);
                if (!control.IsDisposed && control.IsHandleCreated)
                {
                    control.Invoke((Action)delegate
                    {
                        LantariaMessageBox.ShowUnhandledError(control, ex);
                    });
                }
            }
            finally
            {
                // Re-enabling happens even after an exception, but is skipped once the control is
                // gone.
                if (disableDuringExecution && !control.IsDisposed && control.IsHandleCreated)
                {
                    control.Invoke((Action)delegate
                    {
                        control.Enabled = true;
                    });
                }
                lock (_currentTasks)
                {
                    _currentTasks.Remove(guid);
                    // With two overlapping runs, the first to finish leaves the cursor alone; only
                    // the run that empties the list resets Cursor.Current to null.
                    if (!_currentTasks.Any())
                    {
                        Cursor.Current = null;
                    }
                }
            }
        }, taskDescription);
    }

    /// <summary>
    /// The action will only be executed when the control is not disposed yet.
    /// </summary>
    /// <param name="control">the control instance</param>
    /// <param name="action">the action that shall be executed (not discarded!)</param>
    public static void InvokeIfRequired(this Control control, Action action)
    {
        try
        {
            // Called from another thread while this control has no handle yet: EnsureCreateHandle
            // is called before Invoke, and a failing Invoke is logged as a warning instead of
            // thrown.
            if (control.InvokeRequired && !control.IsHandleCreated)
            {
                control.EnsureCreateHandle();
                try
                {
                    control.Invoke(action);
                }
                catch (Exception exception)
                {
                    _logger.Warning(exception, "Control disposed when trying to invoke action", Array.Empty<object>());
                }
            }
            else if (!control.IsDisposed)
            {
                if (control.InvokeRequired)
                {
                    control.Invoke(action);
                    return;
                }
                // When no marshalling seems needed, the action runs inline. If it throws
                // InvalidOperationException and the control now reports InvokeRequired, it is
                // retried through Invoke; otherwise the exception is dropped.
                try
                {
                    action();
                }
                catch (InvalidOperationException)
                {
                    if (control.InvokeRequired)
                    {
                        control.Invoke(action);
                    }
                }
            }
        }
        catch (ObjectDisposedException exception)
        {
            // If the control is disposed during any of the calls above, the method ends quietly
            // with a debug log entry.
            _logger.Debug(exception, "Control disposed while invoking action", Array.Empty<object>());
        }
    }

    /// <summary>
    /// Executes the action in the main thread without blocking.
    /// 
    /// The action will only be executed when the control is not disposed yet.
    /// </summary>
    /// <param name="control">the control instance</param>
    /// <param name="action">the action that shall be executed</param>
    /// <exception cref="T:System.ObjectDisposedException"></exception>
    public static void BeginInvokeInMainThread(this Control control, Action action)
    {
        // From another thread the action is queued with BeginInvoke and the method returns at
        // once; on the UI thread it runs synchronously before returning.
        if (control.InvokeRequired)
        {
            control.BeginInvoke(action);
        }
        else
        {
            action();
        }
    }

    /// <summary>
    /// Adds each matching child, then descends into every child whether or not it matched, so T
    /// controls nested inside other T controls are found too.
    /// </summary>
    private static void GetAllControls<T>(Control control, ICollection<T> foundControls) where T : Control
    {
        foreach (Control controlChild in control.Controls)
        {
            if (controlChild is T)
            {
                foundControls.Add((T)(object)controlChild);
            }
            GetAllControls(controlChild, foundControls);
        }
    }
}
