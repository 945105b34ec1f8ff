using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging
{
    public class MimicMessageLoop
    {
        private readonly ObservableCollection<MimicMessage> m_messages = new ObservableCollection<MimicMessage>();

        private readonly object m_lock = new object();

        public static MimicMessageLoop Instance { get; } = new MimicMessageLoop();

        public event NotifyCollectionChangedEventHandler MessageLoopChanged
        {
            add { m_messages.CollectionChanged += value; }
            remove { m_messages.CollectionChanged -= value; }
        }

        private MimicMessageLoop()
        {
        }

        public void PostMessage(MimicMessage message)
        {
            lock (m_lock)
            {
                m_messages.Add(message);
            }
        }

        public void RemoveMessages(IList<MimicMessage> messages)
        {
            lock (m_lock)
            {
                foreach (MimicMessage message in messages)
                {
                    m_messages.Remove(message);
                }
            }
        }
    }
}
