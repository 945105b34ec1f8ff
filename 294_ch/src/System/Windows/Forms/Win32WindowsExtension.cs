using System;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Threading;

namespace System.Windows.Forms
{
    /// <summary>
    /// This class implements a set of extension methods for <see cref="IWin32Window"/> objects.
    /// </summary>
    public static class Win32WindowsExtension
    {
        #region Public Methods Execute

        /// <summary>
        /// Executes an action that does <b>NOT</b> return a value.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="action">Specifies the delegate that will be executed.</param>
        /// <param name="logger"></param>
        public static void Execute(this IWin32Window owner, Action action, Logger logger)
        {
            // This overload passes a null cursor, which keeps the current cursor unchanged.
            owner.Execute(action, null, logger);
        }

        /// <summary>
        /// Executes an action that returns a value.
        /// </summary>
        /// <typeparam Name="T"></typeparam>
        /// <param name="owner"></param>
        /// <param name="function">Specifies the delegate that will be executed.</param>
        /// <param name="logger"></param>
        /// <returns>The value returned by the delegate.</returns>
        public static T Execute<T>(this IWin32Window owner, Func<T> function, Logger logger)
        {
            return owner.Execute(function, null, logger);
        }

        /// <summary>
        /// Executes an action that does <b>NOT</b> return a value, but using a spicific <see cref="Cursor"/>
        /// during the executeTime task.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="action">Specifies the delegate that will be executed.</param>
        /// <param name="executionCursor">Specifies the cursor to be used during the executeTime of the task. If it is
        /// <b>null</b>, then the current cursor is kept.</param>
        ///     <param name="logger"></param>
        public static void Execute(this IWin32Window owner, Action action, Cursor executionCursor, Logger logger)
        {
            // Only a Control can marshal calls. A plain IWin32Window always runs on the calling
            // thread.
            Control control = owner as Control;
            if (control != null && control.InvokeRequired)
            {
                // The call re-enters this same overload on the UI thread and blocks until it
                // finishes, so the error dialogs are always shown from the UI thread.
                control.Invoke(new Action<IWin32Window, Action, Cursor, Logger>(Execute),
                    owner, action, executionCursor, logger);
            }
            else
            {
                // The cursor is captured before it is changed, so the finally block restores it
                // even when the action throws.
                Cursor current = Cursor.Current;
                try
                {
                    if (executionCursor != null)
                    {
                        Cursor.Current = executionCursor;
                    }

                    action();
                }
                catch (ApplicationException X)
                {
                    // An ApplicationException is treated as an expected failure: the user sees
                    // only its message. Any other exception gets the full unhandled-error dialog.
                    // Neither one propagates to the caller.
                    logger.Error(X);

                    string error = X.Message;
                    LantariaMessageBox.ShowError(owner, error);
                }
                catch (Exception X)
                {
                    logger.Error(X);
                    LantariaMessageBox.ShowUnhandledError(owner, X);
                }
                finally
                {
                    Cursor.Current = current;
                }
            }
        }

        /// <summary>
        /// Executes an action that returns a value, but using a spicific <see cref="Cursor"/>
        /// during the executeTime task.
        /// </summary>
        /// <typeparam Name="T"></typeparam>
        /// <param name="owner"></param>
        /// <param name="function">Specifies the delegate that will be executed.</param>
        /// <param name="executionCursor">Specifies the cursor to be used during the executeTime of the task. If it is
        /// <b>null</b>, then the current cursor is kept.</param>
        ///     <param name="logger"></param>
        /// <returns>The value returned by the delegate.</returns>
        public static T Execute<T>(this IWin32Window owner, Func<T> function, Cursor executionCursor, Logger logger)
        {
            Control control = owner as Control;
            if (control != null && control.InvokeRequired)
            {
                // Invoke returns object, so the cast unboxes the result produced by the recursive
                // call on the UI thread.
                return (T)control.Invoke(new Func<IWin32Window, Func<T>, Cursor, Logger, T>(Execute<T>),
                    owner, function, executionCursor, logger);
            }
            else
            {
                T returnValue;

                Cursor current = Cursor.Current;
                try
                {
                    if (executionCursor != null)
                    {
                        Cursor.Current = executionCursor;
                    }

                    returnValue = function();
                }
                catch (ApplicationException X)
                {
                    logger.Error(X);
                    LantariaMessageBox.ShowError(owner, X.Message);
                    // When the function fails, the caller receives default(T) rather than an
                    // exception, so null or zero can mean either a real result or an error that
                    // was already reported.
                    returnValue = default(T);
                }
                catch (Exception X)
                {
                    logger.Error(X);
                    LantariaMessageBox.ShowUnhandledError(owner, X);
                    returnValue = default(T);
                }
                finally
                {
                    Cursor.Current = current;
                }

                return returnValue;
            }
        }

        #endregion

        #region Public Methods ExecuteAsync

        /// <summary>
        /// Executes an action that does <b>NOT</b> return a value asynchronously.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="action">Specifies the delegate that will be executed.</param>
        /// <param name="logger"></param>
        public static void ExecuteAsync(this IWin32Window owner, Action action, Logger logger)
        {
            owner.ExecuteAsync(action, null, logger);
        }

        /// <summary>
        /// Executes an action that does <b>NOT</b> return a value but using asynchronous calls to the
        /// user interface. The specified <paramref name="executionCursor"/> is user during the executeTime
        /// of the action.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="action">Specifies the delegate that will be executed.</param>
        /// <param name="executionCursor">Specifies the cursor to be used during the executeTime of the task. If it is
        /// <b>null</b>, then the current cursor is kept.</param>
        ///     <param name="logger"></param>
        public static void ExecuteAsync(this IWin32Window owner, Action action, Cursor executionCursor, Logger logger)
        {
            // The whole body, including the error handling and cursor restore, runs inside the
            // posted delegate. This means exceptions are reported on the UI thread rather than
            // lost in the caller.
            Action doInUiInvokerThread = delegate
            {
                //Force to execute this code in the invoker thread
                Cursor current = Cursor.Current;
                try
                {
                    if (executionCursor != null)
                    {
                        Cursor.Current = executionCursor;
                    }

                    action();
                }
                catch (ApplicationException X)
                {
                    logger.Error(X);
                    LantariaMessageBox.ShowError(owner, X.Message);
                }
                catch (Exception X)
                {
                    logger.Error(X);
                    LantariaMessageBox.ShowUnhandledError(owner, X);
                }
                finally
                {
                    Cursor.Current = current;
                }
            };


            //Execute the action asynchronously in the UI invoker thread.
            Control control = owner as Control;
            // The action is silently dropped when the owner is not a Control, has no handle yet,
            // or is disposed, because BeginInvoke would throw in those states. Nothing tells the
            // caller it was skipped.
            if ((control != null) && control.IsHandleCreated && (!control.IsDisposed))
            {
                // BeginInvoke returns immediately, so the caller cannot observe completion or
                // failure.
                control.BeginInvoke(doInUiInvokerThread);
            }
        }

        #endregion

        #region Public Methods ExecuteTask

        /// <summary>
        /// Executes an action that does <b>NOT</b> return a value in a very simple task.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="action">Specifies the delegate that will be executed.</param>
        /// <param name="logger"></param>
        /// <param name="taskDescription">Specifies a simple description of the task that will be
        /// executed.</param>
        public static void ExecuteTask(this IWin32Window owner, Action action, Logger logger, string taskDescription)
        {
            owner.ExecuteTask(action, null, logger, taskDescription);
        }

        /// <summary>
        /// Executes an action that does <b>NOT</b> return a value, but using a specific <see cref="Cursor"/>
        /// as the user interface is blocked during the executeTime of the task.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="action">Specifies the delegate that will be executed.</param>
        /// <param name="executionCursor">Specifies the cursor to be used during the executeTime of the task. If it is
        /// <b>null</b>, then the current cursor is kept.</param>
        ///     <param name="logger"></param>
        /// <param name="taskDescription">Specifies a simple description of the task that will be
        /// executed.</param>
        public static void ExecuteTask(this IWin32Window owner, Action action, Cursor executionCursor, Logger logger,
            string taskDescription)
        {
            // The work runs through MonitoredTask with the given description. Errors are logged
            // and shown here instead of escaping the task, and the dialog is shown from whichever
            // thread runs the task.
            MonitoredTask.ExecuteTask(delegate
            {
                Cursor current = Cursor.Current;
                try
                {
                    if (executionCursor != null)
                    {
                        Cursor.Current = executionCursor;
                    }

                    action();
                }
                catch (ApplicationException X)
                {
                    logger.Error(X);
                    LantariaMessageBox.ShowError(owner, X.Message);
                }
                catch (Exception X)
                {
                    logger.Error(X);
                    LantariaMessageBox.ShowUnhandledError(owner, X);
                }
                finally
                {
                    Cursor.Current = current;
                }
            }, taskDescription);
        }

        #endregion
    }
}
