/*
 * Debounces an event: each raise starts a task that wakes the waiting earlier tasks, then waits
 * for the delay. A woken task gives up, so in a burst only the task that waits last reaches the
 * handler, one delay later.
 */
using System.Threading;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria
{
    public class EventsHelper
    {
        public static EventHandler CreateDelayedEventHandler(EventHandler<EventArgs> handler, TimeSpan delay)
        {
            object lockObject = new object();
            return delegate (object s, EventArgs e)
            {
                MonitoredTask.ExecuteTask(delegate
                {
                    lock (lockObject)
                    {
                        Monitor.PulseAll(lockObject);
                        if (!Monitor.Wait(lockObject, delay))
                        {
                            handler(s, e);
                        }
                    }
                }, EncryptedStrings.Get(17582));
            };
        }
    }
}
