using System;
using System.Text;
using System.Threading;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// Content class for exception handling.
    /// </summary>
    public class ExceptionHelper
    {
        public static void ThrowIfNull(object argument, string paramName)
        {
            if (argument == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// Returns whether the exception is unwrappable or not.
        /// </summary>
        /// <param name="ex">exception</param>
        /// <returns>true, false</returns>
        public static bool IsUnwrappable(Exception ex)
        {
            // These exception types are reported as unwrappable; all others are not.
            if (ex is ThreadInterruptedException || ex is OutOfMemoryException)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Converts the exception with all inner exceptions in a string.
        /// </summary>
        /// <param name="ex">the exception</param>
        /// <returns>the exception as a sting</returns>
        public static string ExceptionMessage(Exception ex)
        {
            return ExceptionMessage(ex, false);
        }


        /// <summary>
        /// Converts the exception with all inner exceptions in a string.
        /// </summary>
        /// <param name="ex">the exception</param>
        /// <param name="withStackTrace">include the stack trace</param>
        /// <returns>the exception as a sting</returns>
        public static string ExceptionMessage(Exception ex, bool withStackTrace)
        {
            // Each message goes on its own line, outermost first. Only the outer exception's stack
            // trace is appended.
            Exception actual = ex;
            StringBuilder sb = new StringBuilder(actual.Message);
            while (actual.InnerException != null)
            {
                actual = actual.InnerException;
                sb.AppendLine();
                sb.Append(actual.Message);
            }

            if (withStackTrace)
            {
                sb.AppendLine();
                sb.Append(ex.StackTrace);
            }
            return sb.ToString();
        }

    }
}
