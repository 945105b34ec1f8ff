using System.Diagnostics;
using System.ServiceProcess;

namespace Lantaria.Server.WindowsService.Abstractions
{
    public class Environment : IEnvironment
    {
        private readonly ServiceBase m_service;
        private readonly ServiceBase m_log;
        private readonly ServiceBase m_status;
        private readonly ServiceBase m_control;

        public Environment(ServiceBase service, ServiceBase log, ServiceBase status, ServiceBase control)
        {
            m_service = service;
            m_log = log;
            m_status = status;
            m_control = control;
        }

        public string Name => m_service.ServiceName;

        public EventLog EventLog => m_log.EventLog;

        public int ExitCode
        {
            get { return m_status.ExitCode; }
            set { m_status.ExitCode = value; }
        }

        public void Stop()
        {
            m_control.Stop();
        }
    }
}
