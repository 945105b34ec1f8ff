/*
 * Holds one protection configuration as a project and builds it in one of several ways: a fresh
 * default configuration, a load from a data interface source or a file source, or a copy of a file
 * source's configuration with no source attached. Each factory ends by selecting the first
 * hardware device under the shared default comparer. Saving rebinds the project to whichever
 * source it writes to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.Configurators.Protect.Services.Definitions.Project;
using ch.AlraBex.Lantaria.Configurators.Common.Shared;
using ch.AlraBex.Lantaria.ObjectDefinition.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Services.Project;

public class ProtectProject : ch.AlraBex.Lantaria.Client.Core.Services.Project.Project, IProtectProject
{
    public ProtectProject()
    {
        Configuration = LantariaConfigurationHelper.GetNewDefaultProtectionConfiguration();
    }

    internal static ProtectProject Load(DataInterfaceProjectConfigurationSource projectConfigurationSource, out IEnumerable<ResultInfo> results)
    {
        // Throws if the source is null; a configuration that is not an LantariaConfiguration leaves
        // Configuration null.
        var project = new ProtectProject
        {
            ConfigurationSource = projectConfigurationSource ?? throw new ArgumentNullException(nameof(projectConfigurationSource)),
            Configuration = projectConfigurationSource.Open(ConfigurationStatus.Active, out results) as LantariaConfiguration
        };

        SelectDefaultProjectNode(project);

        return project;
    }

    /// <summary>
    /// Works like the data interface load, but reports whether opening the file needed a conversion
    /// that is not yet saved; the service uses this flag to mark the project as New.
    /// </summary>
    internal static ProtectProject Load(FileProjectConfigurationSource projectConfigurationSource, out bool hasUnsavedConversion)
    {
        var project = new ProtectProject
        {
            ConfigurationSource = projectConfigurationSource ?? throw new ArgumentNullException(nameof(projectConfigurationSource)),
            Configuration = projectConfigurationSource.Open(ConfigurationStatus.Active, out hasUnsavedConversion) as LantariaConfiguration
        };

        SelectDefaultProjectNode(project);

        return project;
    }

    /// <summary>
    /// The copy gets no ConfigurationSource, so it has none until Save is called with one.
    /// </summary>
    internal static ProtectProject Duplicate(FileProjectConfigurationSource projectConfigurationSource)
    {
        var project = new ProtectProject
        {
            Configuration = projectConfigurationSource
                .Open(ConfigurationStatus.Active, out _)
                .CreateCopy() as LantariaConfiguration
        };

        SelectDefaultProjectNode(project);

        return project;
    }

    /// <summary>
    /// The source is assigned before saving, so later saves and the service's encryption checks use
    /// the target just written.
    /// </summary>
    internal void Save(IProjectConfigurationSource projectConfigurationSource)
    {
        ConfigurationSource = projectConfigurationSource;
        ConfigurationSource!.Save(Configuration);
    }

    protected override void HandleNewConfiguration()
    {
        SelectedNode = null;
    }

    private static void SelectDefaultProjectNode(IProject project)
    {
        var comparer = ProjectSharedComparer.DefaultConfigurationNodeComparer;

        // A null configuration or an empty device list leaves nothing selected.
        project.SelectedNode = project.Configuration?.HardwareDevices.OrderBy(d => d, comparer).FirstOrDefault();
    }
}
