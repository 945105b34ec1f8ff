/*
 * A project action with settable instance name, location and server data repository file, each
 * with its own change event, plus a flag for overwriting that file.
 */
namespace ch.AlraBex.Lantaria.Actions
{
    public interface IProjectAction
    {
        event EventHandler InstanceNameChanged;
        event EventHandler LocationChanged;
        event EventHandler ServerDataRepositoryFileChanged;
        event EventHandler AdvancedSettingsEnabledChanged;

        string InstanceName { get; set; }
        string Location { get; set; }
        string ServerDataRepositoryFile { get; set; }
        bool OverwriteServerDataRepositoryFile { get; set; }
    }
}
