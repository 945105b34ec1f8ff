using System;
using System.Collections.Generic;
using System.Linq;
using Opc.Ua;
using Opc.Ua.Server;

namespace Calrito.Opc.Ua.Server
{
    public class AccessGuardPassIfAllowed : IAccessGuardCriteria
    {
        private readonly int m_minimumRetryInterval;
        private readonly int m_nrAttemptsBeforeInc;
        private readonly int m_incrementTimeValue;
        private readonly bool m_stopNewConnections;
        private readonly int m_nrIncDelaysBeforeStop;

        public AccessGuardPassIfAllowed(int minimumRetryInterval, int nrAttemptsBeforeInc, int incrementTimeValue, bool stopNewConnections, int nrIncDelaysBeforeStop)
        {
            m_minimumRetryInterval = Math.Max(0, minimumRetryInterval);
            m_nrAttemptsBeforeInc = Math.Max(1, nrAttemptsBeforeInc);
            m_incrementTimeValue = Math.Max(0, incrementTimeValue);
            m_stopNewConnections = stopNewConnections;
            m_nrIncDelaysBeforeStop = Math.Max(1, nrIncDelaysBeforeStop);
        }

        public bool PassRequest(RequestHeader requestHeader, Session session, IServerInternal serverInternal, Dictionary<string, ClientAccessDescription> clientAccessDescriptionDict)
        {
            string key = GetClientKey(session);
            if (!clientAccessDescriptionDict.TryGetValue(key, out ClientAccessDescription description))
            {
                description = new ClientAccessDescription(key, m_minimumRetryInterval);
                clientAccessDescriptionDict[key] = description;
            }
            if (description.Stopped)
            {
                return false;
            }
            DateTime now = DateTime.UtcNow;
            if (description.FailedAttempts > 0 && now - description.LastAttempt < TimeSpan.FromMilliseconds(description.RetryInterval))
            {
                return false;
            }
            description.LastAttempt = now;
            description.FailedAttempts++;
            if (description.FailedAttempts > m_nrAttemptsBeforeInc)
            {
                description.FailedAttempts = 1;
                description.DelayIncrements++;
                description.RetryInterval += m_incrementTimeValue;
                if (m_stopNewConnections && description.DelayIncrements >= m_nrIncDelaysBeforeStop)
                {
                    description.Stopped = true;
                    return false;
                }
            }
            return true;
        }

        public void UpdateResponse(ResponseHeader responseHeader, Session session, IServerInternal serverInternal, Dictionary<string, ClientAccessDescription> clientAccessDescriptionDict)
        {
            if (responseHeader != null && StatusCode.IsGood(responseHeader.ServiceResult))
            {
                clientAccessDescriptionDict.Remove(GetClientKey(session));
            }
        }

        public void RemoveObsolete(Dictionary<string, ClientAccessDescription> clientAccessDescriptionDict)
        {
            DateTime now = DateTime.UtcNow;
            foreach (string key in clientAccessDescriptionDict.Values
                .Where(d => !d.Stopped && now - d.LastAttempt > TimeSpan.FromMilliseconds(Math.Max(d.RetryInterval, m_minimumRetryInterval) * (long)m_nrAttemptsBeforeInc))
                .Select(d => d.ClientKey).ToList())
            {
                clientAccessDescriptionDict.Remove(key);
            }
        }

        private static string GetClientKey(Session session)
        {
            return session?.SessionDiagnostics?.ClientDescription?.ApplicationUri ?? session?.Id?.ToString() ?? string.Empty;
        }
    }
}
