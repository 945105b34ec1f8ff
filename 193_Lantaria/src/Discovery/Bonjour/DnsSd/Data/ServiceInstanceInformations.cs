/*
 * Holds the host name, port and key/value parameters of one service instance, and raises an event
 * for each value that actually changes. Port changes go out through PortChanged. Host name and
 * parameter changes share InstanceInformationChanged as (name, old, new), with the host name
 * reported under the name "HostName". Parameters are kept under a lock on the dictionary and read
 * back as a snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lantaria.Discovery.Bonjour.DnsSd.Data
{
    public class ServiceInstanceInformations
    {
        private ushort m_port;
        private string m_hostName;

        /// <summary>
        /// Also serves as the lock object for all parameter access.
        /// </summary>
        private readonly Dictionary<string, string> m_parameters =new Dictionary<string, string>();

        public event Action<ushort, ushort> PortChanged;
        public event Action<string, string, string> InstanceInformationChanged;


        /// <summary>
        /// Setting the same value raises nothing; the first set reports null as the old value.
        /// </summary>
        public string HostName
        {
            get => m_hostName;
            set
            {
                if (m_hostName != value)
                {
                    var oldHostName = m_hostName;
                    m_hostName = value;
                    NotifyInstanceInformationChanged("HostName",  oldHostName, m_hostName );
                }
            }
        }

        /// <summary>
        /// Stays 0 until set; setting an equal value raises nothing.
        /// </summary>
        public ushort Port
        {
            get => m_port;
            set
            {
                if (m_port != value)
                {
                    var oldPort = m_port;
                    m_port = value;
                    NotifyPortChanged(oldPort, m_port);
                }
            }
        }

        /// <summary>
        /// Copies to an array under the lock, so callers enumerate a snapshot that later refreshes
        /// do not change.
        /// </summary>
        public IEnumerable<KeyValuePair<string, string>> Parameters
        {
            get
            {
                lock (m_parameters)
                {
                    return m_parameters.ToArray();
                }
            }
        }

        public override string ToString()
        {
            return $"HostName = {this.HostName}, Port = {Port}, Parameters = {string.Join(", ",  this.Parameters.Select(p => p.Key + "=" + p.Value))}";
        }

        /// <summary>
        /// Replaces the whole set: missing keys are reported as (key, old, null) and removed,
        /// changed values as (key, old, new), new keys as (key, null, new), unchanged ones not at
        /// all. Example: held {a=1, b=2}, new {a=3, c=4} gives b 2→null, a 1→3, c null→4. A null
        /// argument throws ArgumentException.
        /// </summary>
        public void RefreshParameters(Dictionary<string, string> newParameters)
        {
            if (newParameters == null)
            {
                throw new ArgumentException("The dictionary cannot be null!");
            }
            
            // Changes are collected inside the lock and the events are raised after it is
            // released, so handlers run without holding it.
            var parameterChanges = new List<Tuple<string, string, string>>();
            
            lock (m_parameters)
            {
                var removedParameters = m_parameters.Where(p => !newParameters.ContainsKey(p.Key)).ToArray();
                foreach (var removedParameter in removedParameters)
                {
                    parameterChanges.Add(new Tuple<string, string, string>(removedParameter.Key, removedParameter.Value, null));
                    m_parameters.Remove(removedParameter.Key);
                }

                foreach (var newParameter in newParameters)
                {
                    if (m_parameters.ContainsKey(newParameter.Key))
                    {
                        if (m_parameters[newParameter.Key] != newParameter.Value)
                        {
                            parameterChanges.Add(new Tuple<string, string, string>(newParameter.Key, m_parameters[newParameter.Key], newParameter.Value));
                            m_parameters[newParameter.Key] = newParameter.Value;
                        }
                    }
                    else
                    {
                        parameterChanges.Add(new Tuple<string, string, string>(newParameter.Key, null, newParameter.Value));
                        m_parameters[newParameter.Key] = newParameter.Value;
                    }
                }
            }

            foreach (var parameterChange in parameterChanges)
            {
                NotifyInstanceInformationChanged(parameterChange.Item1, parameterChange.Item2, parameterChange.Item3);
            }
        }

        private void NotifyInstanceInformationChanged(string infoName, string previousValue, string newValue)
        {
            InstanceInformationChanged?.Invoke(infoName, previousValue, newValue);
        }

        private void NotifyPortChanged(ushort previousPort, ushort newPort)
        {
            PortChanged?.Invoke(previousPort, newPort);
        }
    }
}
