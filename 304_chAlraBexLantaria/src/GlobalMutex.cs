using System;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace ch.AlraBex.Lantaria
{
    /// <summary>
    /// This class offers the possibility to create global OS mutex object that is not known in other application parts.
    /// </summary>
    public class GlobalMutex : IDisposable
    {
        /// <summary>
        /// Named OS mutex, acquired in the constructor and released by Dispose. A Mutex is owned by
        /// a thread, so Dispose must run on the thread that acquired it.
        /// </summary>
        private readonly Mutex m_mutex;
        private readonly bool m_hasHandle;

        /// <summary>
        /// Each attempt waits up to 60 s. With the defaults, 31 attempts plus pauses of 2 to 6 s
        /// can block for about 31 × 60 s + 31 × 6 s ≈ 34 minutes before giving up.
        /// </summary>
        private const int GET_MUTEX_MAX_WAIT_TIME = 60000; // 60 seconds
        private const int GET_MUTEX_MAX_RETRY_COUNT = 31;
        private const int GET_MUTEX_RETRY_INTERVAL_MILLIS_MIN = 2000; // 2 seconds
        private const int GET_MUTEX_RETRY_INTERVAL_MILLIS_MAX = 6000; // 6 seconds
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(GlobalMutex));

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalMutex"/> class.
        /// </summary>
        /// <param name="identifier">The identifier for the global mutex</param>
        private GlobalMutex(string identifier)
        {
            // The Global\ prefix makes processes in every session share one mutex per identifier.
            m_mutex = new Mutex(false, @"Global\" + identifier);
            m_hasHandle = false;
            // Full control for Everyone lets processes under other accounts open and wait on it.
            var mutexAccessRule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
            var mutexSecurity = new MutexSecurity();
            mutexSecurity.AddAccessRule(mutexAccessRule);
            m_mutex.SetAccessControl(mutexSecurity);
            try
            {
                m_hasHandle = m_mutex.WaitOne(GET_MUTEX_MAX_WAIT_TIME, false);
                if (!m_hasHandle)
                {
                    throw new TimeoutException($"Timeout waiting for exclusive access mutex identifier {identifier}");
                }
            }
            catch (AbandonedMutexException)
            {
                // The previous owner exited without releasing it. Ownership still passes to this
                // thread, so it counts as acquired.
                m_hasHandle = true;
            }
        }

        /// <summary>
        /// Releases the mutex.
        /// </summary>
        public void Dispose()
        {
            if (m_hasHandle)
            {
                m_mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Gets the global mutex.
        /// This method allows to specify the retry parameters.
        /// </summary>
        /// <param name="identifier">The identifier of the global mutex</param>
        /// <param name="maxRetryCount">The maximum retry count</param>
        /// <param name="retryIntervalMillisMin">The retry interval [ms] min</param>
        /// <param name="retryIntervalMillisMax">The retry interval [ms] max</param>
        /// <returns>The global mutex</returns>
        public static GlobalMutex? GetGlobalMutex(string identifier, int maxRetryCount = GET_MUTEX_MAX_RETRY_COUNT,
            int retryIntervalMillisMin = GET_MUTEX_RETRY_INTERVAL_MILLIS_MIN, int retryIntervalMillisMax = GET_MUTEX_RETRY_INTERVAL_MILLIS_MAX)
        {
            if (string.IsNullOrEmpty(identifier))
            {
                throw new NotSupportedException($"{nameof(identifier)} must not be null or empty!");
            }

            if (maxRetryCount < 1)
            {
                throw new NotSupportedException($"{nameof(maxRetryCount)} must be greater than 0! Value is: {maxRetryCount}");
            }

            if (retryIntervalMillisMin < 0)
            {
                throw new NotSupportedException($"{nameof(retryIntervalMillisMin)} must be greater than 0! Value is: {retryIntervalMillisMin}");
            }

            if (retryIntervalMillisMax < retryIntervalMillisMin)
            {
                throw new NotSupportedException($"{nameof(retryIntervalMillisMax)} must be greater or equal than {nameof(retryIntervalMillisMin)}! Value is: {retryIntervalMillisMax}, Value min is: {retryIntervalMillisMin}");
            }

            GlobalMutex? globalMutex = null;
            int retryCount = 0;
            Random random = new Random();

            while (retryCount < maxRetryCount)
            {
                try
                {
                    globalMutex = new GlobalMutex(identifier);
                }
                catch (TimeoutException ex)
                {
                    // A random pause spreads out competing processes. The upper bound is
                    // exclusive, so the delay runs from min to max − 1 ms, or is exactly min when
                    // both are equal.
                    var delay = random.Next(retryIntervalMillisMin, retryIntervalMillisMax);
                    _logger.Information($"Retry {retryCount}/{maxRetryCount} of acquiring the global mutex in {delay}ms.", ex);
                    ++retryCount;
                    Thread.Sleep(delay);
                    continue;
                }
                break;
            }

            // Null after maxRetryCount timeouts, so callers must check. Exceptions other than
            // TimeoutException propagate on the first attempt without retry.
            return globalMutex;
        }
    }
}
