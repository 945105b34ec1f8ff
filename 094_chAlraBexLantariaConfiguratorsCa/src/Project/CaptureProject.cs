/*
 * Wraps a Lantaria configuration together with the source it came from, and hands applying and
 * reverting changes to that source when it supports activation. A new project starts from a
 * default monitoring configuration. The Load methods replace it with whatever the given file or
 * data-interface source opens, then select the first machinery node under the shared node
 * ordering. Save rebinds the project to the target source before writing, so later apply and
 * revert calls act on that source.
 */
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using Lantaria.Configurators.Capture.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Configurators.Common.Shared;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Services.Project;
public class CaptureProject : Client.Core.Services.Project.Project, ICaptureProject
{
    /// <summary>
    /// Object initializers run after this constructor, so Load overwrites this default
    /// configuration with the one it opens.
    /// </summary>
    public CaptureProject() =>
        Configuration = LantariaConfigurationHelper.GetNewDefaultMonitoringConfiguration();

    #region ICaptureProject Members
    public bool CanApplyChanges() =>
        ConfigurationSource is IActivableProjectConfigurationSource activableProjectConfigurationSource && activableProjectConfigurationSource.CanActivate();

    /// <summary>
    /// The cast is unchecked, so callers must first get true from CanApplyChanges. A source that
    /// cannot be activated throws InvalidCastException here.
    /// </summary>
    public void ApplyChanges() =>
        ((IActivableProjectConfigurationSource)ConfigurationSource).Activate();

    public bool CanRevertToActiveConfiguration() =>
        ConfigurationSource is IActivableProjectConfigurationSource activableProjectConfigurationSource && activableProjectConfigurationSource.CanRevertToActiveConfiguration();

    /// <summary>
    /// The same precondition holds here: CanRevertToActiveConfiguration must be true, or the cast
    /// fails.
    /// </summary>
    public void RevertToActiveConfiguration() =>
        ((IActivableProjectConfigurationSource)ConfigurationSource).RevertToActiveConfiguration();

    #endregion

    #region Methods
    internal static CaptureProject Load(FileProjectConfigurationSource projectConfigurationSource, out bool hasUnsavedConversion)
    {
        // The source is assigned before Open is called, so a null source throws before any open is
        // attempted; a non-LantariaConfiguration result leaves Configuration null.
        var project = new CaptureProject
        {
            ConfigurationSource = projectConfigurationSource ?? throw new ArgumentNullException(nameof(projectConfigurationSource)),
            Configuration = projectConfigurationSource.Open(ConfigurationStatus.Current, out hasUnsavedConversion) as LantariaConfiguration,
        };

        SelectDefaultProjectNode(project);
        return project;
    }

    /// <summary>
    /// As in the file overload, the source is checked for null before Open runs, and results
    /// receives whatever Open reports for the requested status.
    /// </summary>
    internal static CaptureProject Load(DataInterfaceProjectConfigurationSource projectConfigurationSource, ConfigurationStatus configurationStatus, out IEnumerable<ResultInfo> results)
    {
        var project = new CaptureProject
        {
            ConfigurationSource = projectConfigurationSource ?? throw new ArgumentNullException(nameof(projectConfigurationSource)),
            Configuration = projectConfigurationSource.Open(configurationStatus, out results) as LantariaConfiguration,
        };

        SelectDefaultProjectNode(project);
        return project;
    }

    internal void Save(IProjectConfigurationSource projectConfigurationSource)
    {
        // The source is replaced before saving, so the project stays bound to the new source even
        // if Save throws.
        this.ConfigurationSource = projectConfigurationSource;
        this.ConfigurationSource.Save(this.Configuration);
    }

    private static void SelectDefaultProjectNode(IProject project)
    {
        IComparer<IConfigurationNode> configurationNodeComparer = ProjectSharedComparer.DefaultConfigurationNodeComparer;
        // A null configuration or an empty machinery container leaves SelectedNode null. Otherwise
        // the child that sorts first under the shared comparer is selected.
        project.SelectedNode = project.Configuration?.MachineryContainerChildren
            .OrderBy(d => d, configurationNodeComparer)
            .FirstOrDefault();
    }
    #endregion
}
