using System.Diagnostics;
using System.Reflection;
using System.Text;

namespace ch.AlraBex.Lantaria.Wpf.Controls;

public class ExceptionDumper
{
    private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Wpf.ExceptionDumper");

    public string Dump()
    {
        var builder = new StringBuilder();
        using (var process = Process.GetCurrentProcess())
        {
            builder.AppendLine($"Process: {process.ProcessName} ({process.Id})");
            builder.AppendLine($"Started: {process.StartTime:O}");
            builder.AppendLine($"Threads: {process.Threads.Count}");
            builder.AppendLine($"Working set: {process.WorkingSet64}");
            builder.AppendLine($"Private memory: {process.PrivateMemorySize64}");
        }
        builder.AppendLine($"Machine: {Environment.MachineName}");
        builder.AppendLine($"Operating system: {Environment.OSVersion}");
        builder.AppendLine($"Runtime: {Environment.Version}");
        builder.AppendLine("Assemblies:");
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().OrderBy(a => a.FullName))
        {
            builder.AppendLine($"  {assembly.FullName}");
        }
        string filePath = Path.Combine(Path.GetTempPath(), $"DebugInfo_{DateTime.Now:yyyyMMdd_HHmmss}.txt");
        File.WriteAllText(filePath, builder.ToString(), Encoding.UTF8);
        _logger.Information($"Debug information written to {filePath}");
        return filePath;
    }
}
