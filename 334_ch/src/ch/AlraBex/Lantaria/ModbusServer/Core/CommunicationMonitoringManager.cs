/*
 * Tracks who subscribes to monitoring events and tells internal listeners when monitoring should
 * start or stop. Adding or removing a handler changes a count, and the count's setter raises
 * MonitoringStateChange with true for the first subscriber and false when the count reaches zero.
 * EmitMonitoringEventReceived then passes each event to the stored handlers.
 */
using ch.AlraBex.Lantaria;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.ModbusServer.Core
{
    public class CommunicationMonitoringManager : ICommunicationMonitoringManager
    {
        private int m_numberOfSubscribers;
        private readonly List<EventHandler<ICommunicationMonitoringManager, EventArgs<CommunicationMonitoringEvent>>> m_subscribers = new List<EventHandler<ICommunicationMonitoringManager, EventArgs<CommunicationMonitoringEvent>>>();

        public event EventHandler<ICommunicationMonitoringManager, EventArgs<CommunicationMonitoringEvent>> MonitoringEventReceived
        {
            add
            {
                // The count goes up before the handler is stored, so a state-change listener
                // reacting to the first subscriber runs while the list is still empty.
                NumberOfSubscribers++;
                m_subscribers.Add(value);
            }
            remove
            {
                NumberOfSubscribers--;
                m_subscribers.Remove(value);
            }
        }


        internal event Action<ICommunicationMonitoringManager, EventArgs<bool>> MonitoringStateChange;
        private int NumberOfSubscribers
        {
            get { return m_numberOfSubscribers; }
            set
            {
                // Example: a count going from 0 to 1 raises true, but going from 1 to 2 raises
                // nothing.
                if ((m_numberOfSubscribers == 0) && (value > 0))
                {
                    if (MonitoringStateChange != null)
                    {
                        MonitoringStateChange(this, new EventArgs<bool>(true));
                    }
                }
                m_numberOfSubscribers = value;
                if ((m_numberOfSubscribers == 0) && (MonitoringStateChange != null))
                {
                    MonitoringStateChange(this, new EventArgs<bool>(false));
                }
            }
        }


        internal void EmitMonitoringEventReceived(EventArgs<CommunicationMonitoringEvent> eventArgs)
        {
            // Iterating a copy lets handlers subscribe or unsubscribe during dispatch, because
            // enumerating the live list would throw once it changed.
            foreach (EventHandler<ICommunicationMonitoringManager, EventArgs<CommunicationMonitoringEvent>> eventHandler in m_subscribers.ToArray())
            {
                eventHandler(this, eventArgs);
            }
        }
    }
}
