/*
 * Runs a UI action under a busy cursor and turns any exception it throws into a log entry and an
 * error message box, so the exception is not passed to the caller. The previous cursor is put back
 * afterwards, after the optional finallyAction, whether the action failed or not.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Scope
{
    public static class Helper
    {
        #region Methods

        public static void Execute(IWin32Window owner, ThreadStart handler, Logger logger)
        {
            Execute(owner, handler, null, logger, null);
        }


        public static void Execute(IWin32Window owner, ThreadStart handler, Cursor executionCursor, Logger logger, Action finallyAction)
        {
            var currentCursor = Cursor.Current;
            // A null cursor falls back to the wait cursor.
            if (executionCursor == null)
            {
                executionCursor = Cursors.WaitCursor;
            }

            try
            {
                if (executionCursor != null)
                {
                    Cursor.Current = executionCursor;
                }

                handler();
            }
            catch (Exception ex)
            {
                logger.Error(ex, null);
                LantariaMessageBox.ShowUnhandledError(owner, ex);
            }
            finally
            {
                if (finallyAction != null)
                {
                    finallyAction();
                }

                Cursor.Current = currentCursor;
            }
        }

        #endregion
    }
}
