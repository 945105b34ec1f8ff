using System.Diagnostics;

namespace Lantaria.Server.WindowsService.Abstractions
{
    public interface IEnvironment
    {
        string Name { get; }

        EventLog EventLog { get; }

        int ExitCode { get; set; }

        void Stop();
    }
}
