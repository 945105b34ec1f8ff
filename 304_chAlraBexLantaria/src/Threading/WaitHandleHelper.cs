/*
 * Adds cancellable waits to WaitHandle. The synchronous WaitOne overloads block on the handle and
 * the token's wait handle together. WaitOneAsync instead completes a TaskCompletionSource from a
 * thread-pool wait registration or from the token. The TimeSpan and untimed overloads convert to
 * milliseconds and forward to the int versions, with -1 meaning no timeout. In both forms a signal
 * gives true, a timeout gives false and cancellation gives an OperationCanceledException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ch.AlraBex.Lantaria.Threading
{
    public static class WaitHandleHelper
    {
        /// <exception cref="OperationCanceledException"/>
        public static bool WaitOne(this WaitHandle handle, int millisecondsTimeout, CancellationToken cancellationToken)
        {
            // WaitAny returns the lowest signalled index, so if the handle and the token are both
            // set, the handle wins and true is returned.
            switch (WaitHandle.WaitAny(new WaitHandle[] { handle, cancellationToken.WaitHandle }, millisecondsTimeout))
            {
                case 0: return true;
                case WaitHandle.WaitTimeout: return false;
            }

            cancellationToken.ThrowIfCancellationRequested();
            return false;
        }

        /// <exception cref="OperationCanceledException"/>
        public static bool WaitOne(this WaitHandle handle, TimeSpan timeout, CancellationToken cancellationToken)
        {
            // The cast truncates TotalMilliseconds, so 1.9 ms becomes a 1 ms wait.
            return handle.WaitOne((int)timeout.TotalMilliseconds, cancellationToken);
        }

        /// <exception cref="OperationCanceledException"/>
        public static bool WaitOne(this WaitHandle handle, CancellationToken cancellationToken)
        {
            return handle.WaitOne(-1, cancellationToken);
        }

        /// <exception cref="OperationCanceledException"/>
        public static async Task<bool> WaitOneAsync(this WaitHandle handle, int millisecondsTimeout, CancellationToken cancellationToken)
        {
            RegisteredWaitHandle registeredHandle = null;
            CancellationTokenRegistration tokenRegistration = default(CancellationTokenRegistration);

            try
            {
                var tcs = new TaskCompletionSource<bool>();

                // With executeOnlyOnce true the callback runs a single time, setting true when the
                // handle was signalled and false on timeout.
                registeredHandle = ThreadPool.RegisterWaitForSingleObject(
                                          handle,
                                          (state, timedOut) => ((TaskCompletionSource<bool>)state).TrySetResult(!timedOut),
                                          tcs,
                                          millisecondsTimeout,
                                          true);


#pragma warning disable IDE0053 // Use expression body for lambda expression
                // Cancellation completes the task as canceled, so awaiting it throws
                // TaskCanceledException, which derives from OperationCanceledException.
                tokenRegistration = cancellationToken.Register(
                    state => ((TaskCompletionSource<bool>)state).TrySetCanceled(), tcs);
#pragma warning restore IDE0053 // Use expression body for lambda expression
                return await tcs.Task;
            }
            finally
            {
                // Both the thread-pool registration and the token registration are released
                // whatever the outcome of the wait.
                registeredHandle?.Unregister(null);

                tokenRegistration.Dispose();
            }

        }

        /// <exception cref="OperationCanceledException"/>
        public static Task<bool> WaitOneAsync(this WaitHandle handle, TimeSpan timeout, CancellationToken cancellationToken)
        {
            return handle.WaitOneAsync((int)timeout.TotalMilliseconds, cancellationToken);
        }

        /// <exception cref="OperationCanceledException"/>
        public static Task<bool> WaitOneAsync(this WaitHandle handle, CancellationToken cancellationToken)
        {
            return handle.WaitOneAsync(Timeout.Infinite, cancellationToken);
        }
    }
}
