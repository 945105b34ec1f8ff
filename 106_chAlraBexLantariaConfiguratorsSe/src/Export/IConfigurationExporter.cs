using System.Threading.Tasks;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;

/// <summary>
/// A service that exports the configuration in a specific file format.
/// </summary>
public interface IConfigurationExporter
{
    /// <summary>
    /// Gets a message that may be displayed to the user as a confirmation message before the export action.
    /// </summary>
    string ConfirmationMessage { get; }

    /// <summary>
    /// Exports the configuration asynchronously.
    /// </summary>
    Task ExportAsync();
}
