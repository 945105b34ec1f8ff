using System;
using System.ComponentModel;

using ch.AlraBex.Lantaria;

namespace System.Windows.Forms
{
    /// <summary>
    /// This class implements a set of extension methods for <see cref="ISynchronizeInvoke"/> objects.
    /// </summary>
    public static class ISynchronizeInvokeExtension
    {
        #region Public Methods
        /// <summary> This execute the actions specified in a thread safe way. In particular, if
        /// the <paramref name="owner"/> requires an invoke, then this method executes the
        /// <paramref name="action"/> via the <paramref name="owner"/>. If no invoke is required,
        /// then this method executes the <paramref name="action"/> directly. </summary>
        /// <param name="owner"></param>
        /// <param name="action"></param>
        /// <param name="logger"></param>
        public static void ExecuteInvoke(this ISynchronizeInvoke owner, Action action, Logger logger)
        {
            // Invoke blocks the calling thread until the action has run on the owner's thread, so
            // any exception from the action is rethrown to the caller here. Nothing is caught or
            // logged on either path.
            if (owner.InvokeRequired)
            {
                owner.Invoke(action, null);
            }
            else
            {
                action();
            }
        }

        #endregion
    }
}
