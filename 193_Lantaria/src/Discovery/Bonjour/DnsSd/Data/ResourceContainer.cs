namespace Lantaria.Discovery.Bonjour.DnsSd.Data;

using System.Timers;
using ch.AlraBex.Lantaria;
using Lantaria.Discovery.Bonjour.DataModel.Ressources;

/// <summary>
/// The internal data class that is used by <see cref="Cache"/> for each and every cached DNS record.
/// </summary>
public class ResourceContainer : IDisposable
{
    /// <summary>
    /// One request comes from the main refresh timer, then the secondary timer adds requests until
    /// this total is reached.
    /// </summary>
    private const int MAX_REQUEST = 6;
    /// <summary>
    /// The first refresh request fires at 80% of the TTL.
    /// </summary>
    private const double REFRESH_PERCENT = 0.8;

    private readonly object m_lockSecondaryRefreshTimer = new object();

    private Timer m_refreshTimer;
    private Timer m_secondaryRefreshTimer;
    private Timer m_deleteTimer;

    private int m_nbRequest;

    /// <summary>
    /// The actual DNS record, i.e. resource record.
    /// </summary>
    public IResource Resource { get; private set; }

    /// <summary>
    /// The time when the DNS record was last updated.
    /// </summary>
    public DateTime ReceivedAt { get; private set; }

    /// <summary>
    /// Indicates whether the <see cref="Resource"/> has expired based on its TTL and the time it was received (<see cref="ReceivedAt"/>).
    /// </summary>
    public bool IsStillValid => ReceivedAt + Resource.TimeToLive > LantariaEnvironment.Instance.Now;

    /// <summary>
    /// Indicates whether the resource is in grace period before the deletion.
    /// </summary>
    public bool IsInGracePeriod => (Resource.TimeToLive - (LantariaEnvironment.Instance.Now - ReceivedAt)) <= ServiceContainer.FLUSH_DISCOVERY_GRACE_TIME;

    /// <summary>
    /// Invoked each time a timer needs the value of the <see cref="Resource"/> to be refreshed. That happens when certain percentage of the TTL expires
    /// and then repeatedly at a shorter interval until the maximum number of requests is reached.
    /// </summary>
    public event Action<ResourceContainer> RefreshNeeded;

    /// <summary>
    /// Executed when the record was not refreshed so it is time to delete it
    /// </summary>
    public event Action<ResourceContainer> DeleteNeeded;

    /// <summary>
    /// Creates a new instance of <see cref="ResourceContainer"/> with a DNS record.
    /// </summary>
    /// <param name="resource">The DNS record, i.e. resource record.</param>
    public ResourceContainer(IResource resource)
    {
        Resource = resource;

        m_refreshTimer = new Timer
                         {
                             AutoReset = false
                         };
        m_refreshTimer.Elapsed += OnRefreshTimerElapsed;
        // Unlike the other two timers, this timer keeps AutoReset true, so it repeats until it is
        // stopped.
        m_secondaryRefreshTimer = new Timer();
        m_secondaryRefreshTimer.Elapsed += OnSecondaryRefreshTimerElapsed;

        m_deleteTimer = new Timer
                        {
                            AutoReset = false
                        };
        m_deleteTimer.Elapsed += OnDeleteTimerElapsed;

        ResetTimeToLive(resource.TimeToLive);

        ReceivedAt = LantariaEnvironment.Instance.Now;
    }

    /// <summary>
    /// Refreshes the existing DNS record with a new one ensuring that the cache doesn't run out of date.
    /// </summary>
    /// <param name="resource">The new, fresh DNS record, i.e. resource record.</param>
    public void Refresh(IResource resource)
    {
        Resource = resource;

        ResetTimeToLive(resource.TimeToLive);

        ReceivedAt = LantariaEnvironment.Instance.Now;
    }

    /// <summary>
    /// Refresh the container with the flush grace time as TTL.
    /// </summary>
    public void Flush()
    {
        // We need to be aware of the time elapsed at this moment.
        TimeSpan timeSpan = LantariaEnvironment.Instance.Now + ServiceContainer.FLUSH_DISCOVERY_GRACE_TIME - ReceivedAt;

        // First, reset the time to live of the resource
        Resource.ResetTimeToLive(timeSpan);

        // and then the container
        ResetTimeToLive(ServiceContainer.FLUSH_DISCOVERY_GRACE_TIME);
    }

    /// <summary>
    /// Disposes the instance of <see cref="ResourceContainer"/> by disposing the underlying timers.
    /// Timers can be disposed only once which is why we need to keep that information and invoke the disposal only once.
    /// </summary>
    public void Dispose()
    {
        if (m_refreshTimer != null)
        {
            m_refreshTimer.Elapsed -= OnRefreshTimerElapsed;
            m_refreshTimer.Dispose();
            m_refreshTimer = null;
        }

        // The refresh callback takes the same lock, so it cannot start the secondary timer after
        // it is disposed.
        lock (m_lockSecondaryRefreshTimer)
        {
            if (m_secondaryRefreshTimer != null)
            {
                m_secondaryRefreshTimer.Elapsed -= OnSecondaryRefreshTimerElapsed;
                m_secondaryRefreshTimer.Dispose();
                m_secondaryRefreshTimer = null;
            }
        }

        if (m_deleteTimer != null)
        {
            m_deleteTimer.Elapsed -= OnDeleteTimerElapsed;
            m_deleteTimer.Dispose();
            m_deleteTimer = null;
        }
    }

    private void ResetTimeToLive(TimeSpan timeSpan)
    {
        m_refreshTimer.Stop();
        m_secondaryRefreshTimer.Stop();
        m_deleteTimer.Stop();

        // A zero or negative TTL is treated as 1 s, so the delete timer always gets a positive
        // interval.
        if (timeSpan.TotalMilliseconds < 0.001)
        {
            timeSpan = new TimeSpan(0, 0, 0, 1);
        }

        // For a TTL of 1 s or less, no refresh is scheduled and the record is only deleted. For a
        // TTL of 120 s, requests go out at 96 s and then every 6 s, up to 6 in total, and deletion
        // happens at 120 s unless a refresh arrives first.
        if (timeSpan.TotalSeconds > 1)
        {
            m_refreshTimer.Interval = timeSpan.TotalMilliseconds * REFRESH_PERCENT;
            m_refreshTimer.Start();

            m_secondaryRefreshTimer.Interval = timeSpan.TotalMilliseconds * 0.05;

            // A new TTL restarts the request count.
            m_nbRequest = 0;
        }

        m_deleteTimer.Interval = timeSpan.TotalMilliseconds;
        m_deleteTimer.Start();
    }

    private void OnDeleteTimerElapsed(object sender, ElapsedEventArgs e)
    {
        // The object is stale and won't be refreshed. This will cause the owner to remove it from
        // the cache so that new queries won't see it any more 
        DeleteNeeded?.Invoke(this);
    }

    private void OnRefreshTimerElapsed(object sender, ElapsedEventArgs e)
    {
        // If the record has not expired, it should be refreshed. This happens when certain percentage of the TTL expires.
        lock (m_lockSecondaryRefreshTimer)
        {
            if (m_secondaryRefreshTimer != null)
            {
                AskForRefresh();
                m_nbRequest++;
                m_secondaryRefreshTimer.Start();
            }
        }
    }

    private void OnSecondaryRefreshTimerElapsed(object sender, ElapsedEventArgs e)
    {
        if (m_nbRequest < MAX_REQUEST)
        {
            AskForRefresh();
            m_nbRequest++;
        }
        else
        {
            // After the maximum number of requests, the repeating timer stops. Deletion is left to
            // the delete timer.
            m_secondaryRefreshTimer.Stop();
        }
    }

    private void AskForRefresh()
    {
        RefreshNeeded?.Invoke(this);
    }
}
