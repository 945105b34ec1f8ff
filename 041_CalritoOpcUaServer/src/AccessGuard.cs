using System;
using System.Collections.Generic;
using System.Threading;
using Opc.Ua;
using Opc.Ua.Server;

namespace Calrito.Opc.Ua.Server
{
    public class AccessGuard
    {
        private readonly object m_lock = new object();
        private readonly IAccessGuardCriteria m_criteria;
        private readonly Dictionary<string, ClientAccessDescription> m_clientAccessDescriptions = new Dictionary<string, ClientAccessDescription>();

        public AccessGuard(IAccessGuardCriteria criteria)
        {
            m_criteria = criteria ?? throw new ArgumentNullException(nameof(criteria));
        }

        public void Lock()
        {
            Monitor.Enter(m_lock);
        }

        public void Unlock()
        {
            if (Monitor.IsEntered(m_lock))
            {
                Monitor.Exit(m_lock);
            }
        }

        public bool Pass(RequestHeader requestHeader, Session session, IServerInternal serverInternal)
        {
            m_criteria.RemoveObsolete(m_clientAccessDescriptions);
            return m_criteria.PassRequest(requestHeader, session, serverInternal, m_clientAccessDescriptions);
        }

        public void Update(ResponseHeader responseHeader, Session session, IServerInternal serverInternal)
        {
            m_criteria.UpdateResponse(responseHeader, session, serverInternal, m_clientAccessDescriptions);
        }
    }
}
