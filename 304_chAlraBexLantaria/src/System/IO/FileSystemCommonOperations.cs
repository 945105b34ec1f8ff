using System.Threading;

namespace System.IO;

internal static class FileSystemCommonOperations
{
    private const int MINIMUM_DISK_SPACE_NEEDED_TO_CREATE_DIRECTORY_OR_FILE = 1048576;

    /// <summary>
    /// Tries to create directory and retries until created or expired.
    /// </summary>
    /// <param name="retryDelayMs"> Timeout in milliseconds during which the action is retried. </param>
    /// <param name="action"> Method that creates directory. </param>
    /// <param name="notEnoughSpaceOnDiskCallback"> Method invoked if not enough space on disk. </param>
    /// <param name="exceptionDuringRetry"> Method returns last exception if time expired. </param>
    /// <param name="destination"> Destination fullname. </param>
    /// <param name="requiredSize"> Bytes required on destination. It is used for freeing up space by calling NotEnoughSpaceOnDiskCallback. </param>
    /// <returns> True if task completes before expiration. False, is set 'recovered exception' </returns>
    internal static bool RetryDuringDelay(
        Action action,
        out Exception exceptionDuringRetry,
        int retryDelayMs = 10 * 1000,
        Action<string, long> notEnoughSpaceOnDiskCallback = null,
        string destination = null,
        long? requiredSize = null)
    {
        var endTime = DateTime.UtcNow + TimeSpan.FromMilliseconds(retryDelayMs);
        exceptionDuringRetry = null;

        do
        {
            try
            {
                action();
                exceptionDuringRetry = null;
                break;
            }
            catch (IOException ex)
            {
                exceptionDuringRetry = ex;

                // Any IOException counts as a possible lack of space, so the callback may run on
                // every failed attempt until the deadline.
                if (!string.IsNullOrEmpty(destination) && notEnoughSpaceOnDiskCallback != null)
                {
                    // Without requiredSize, the callback asks for 1048576 bytes, which is 1 MiB.
                    notEnoughSpaceOnDiskCallback(destination, requiredSize ?? MINIMUM_DISK_SPACE_NEEDED_TO_CREATE_DIRECTORY_OR_FILE);
                }
            }
            catch (Exception ex)
            {
                exceptionDuringRetry = ex;
            }

            // Only failed attempts reach here, since success breaks out. This short pause keeps
            // the loop from spinning back-to-back attempts.
            Thread.Sleep(1);
        }
        while (DateTime.UtcNow < endTime);

        // True only when the last attempt succeeded; once time runs out the last exception stays
        // in exceptionDuringRetry and false is returned.
        return exceptionDuringRetry == null;
    }
}
