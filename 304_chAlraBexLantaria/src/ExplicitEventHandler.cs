/*
 * Keeps handlers in an explicit list and calls them in insertion order on Pulse. The
 * three-parameter variant accepts any handler type and relies on the pulser delegate to invoke
 * each handler. The two-parameter variant stores EventHandler<TSender, TArg> delegates and calls
 * them directly. A handler added twice runs twice, Remove drops only its first occurrence, and
 * adding or removing during Pulse makes the List enumerator throw InvalidOperationException.
 * Dispose only clears the list.
 */
namespace ch.AlraBex.Lantaria
{
    public class ExplicitEventHandler<THanlder, TSender, TArg> : IDisposable
    {
        private readonly List<THanlder> m_handlers = new List<THanlder>();

        private readonly Action<THanlder, TSender, TArg> m_pulser;

        public ExplicitEventHandler(Action<THanlder, TSender, TArg> pulser)
        {
            // The pulser is required because Pulse has no other way to invoke a THanlder.
            if (pulser == null)
            {
                throw new ArgumentNullException(EncryptedStrings.Get(17534));
            }
            m_pulser = pulser;
        }

        public void Add(THanlder handler)
        {
            m_handlers.Add(handler);
        }

        public void Remove(THanlder handler)
        {
            m_handlers.Remove(handler);
        }

        public void Pulse(TSender sender, TArg arg)
        {
            foreach (THanlder m_handler in m_handlers)
            {
                m_pulser(m_handler, sender, arg);
            }
        }

        public void Dispose()
        {
            m_handlers.Clear();
        }
    }

    public class ExplicitEventHandler<TSender, TArg> : IDisposable where TArg : EventArgs
    {
        private readonly List<EventHandler<TSender, TArg>> m_handlers = new List<EventHandler<TSender, TArg>>();

        public void Add(EventHandler<TSender, TArg> handler)
        {
            m_handlers.Add(handler);
        }

        public void Remove(EventHandler<TSender, TArg> handler)
        {
            m_handlers.Remove(handler);
        }

        public void Pulse(TSender sender, TArg arg)
        {
            foreach (EventHandler<TSender, TArg> m_handler in m_handlers)
            {
                m_handler(sender, arg);
            }
        }

        public void Dispose()
        {
            m_handlers.Clear();
        }
    }
}
