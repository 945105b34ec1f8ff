/*
 * Gives the service its name, makes sure its event log source exists, and builds the environment
 * object that later start and stop calls hand to the boot code.
 */
using System;

using System.ServiceProcess;
using Lantaria.Configuration.Utils;
using Lantaria.Server.WindowsService;
using Lantaria.Server.WindowsService.Abstractions;
using Lantaria.Server.BootStrapper;

namespace Lantaria.Server.WindowsService
{
    public partial class App : ServiceBase

    {
        IEnvironment m_environment;
        #region private
        void Initialize()
        {
            ServiceName = "Lantaria.Server.Service";
            // Creating a source needs administrative rights, and the source must exist before
            // entries are written through EventLog.Source, which is assigned below.
            if (!System.Diagnostics.EventLog.SourceExists("Lantaria.Server.Service"))
            {
                // Create the source, if it does not exist.
                System.Diagnostics.EventLog.CreateEventSource("Lantaria.Server.Service", "Application");
            }
            EventLog.Source = "Lantaria.Server.Service";
            m_environment = new Lantaria.Server.WindowsService.Abstractions.Environment(this, this, this, this);
        }

        #endregion private
    }
}
