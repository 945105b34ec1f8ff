/*
 * Exposes the entry assembly together with its name and file location.
 */
using System.Reflection;

namespace ch.AlraBex.Lantaria
{
    public interface IExecutionContext
    {
        Assembly EntryAssembly { get; }
        AssemblyName EntryAssemblyName { get; }
        string EntryAssemblyLocation { get; }
    }
}
