using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Core;

public interface ICoreProjectManager : IDataHandlingDataProvider, IDisposable
{
    event EventHandler<ICoreProjectManager, DataInterfacesUpdateEventArgs> DataInterfacesRequireUpdate;

    event EventHandler<ICoreProjectManager, EventArgs> ProjectSaved;

    event EventHandler<ICoreProjectManager, EventArgs> ProjectClosed;

    event EventHandler<ICoreProjectManager, EventArgs> BeforeProjectClosed;

    event EventHandler<ICoreProjectManager, ActiveConfigurationChangedEventArgs> ActiveConfigurationChanged;

    IEnumerable<PackageInformation> PackageInformation { get; }

    bool IsProjectOpened { get; }

    LantariaConfiguration ActiveConfiguration { get; set; }

    ConfigurationCollection Configurations { get; set; }

    void CreateNewProject();

    void CreateNewProject(string projectName);

    void OpenProject(Stream stream, string projectFileName);

    void CloseProject();

    void SaveProject(Stream stream);

    void SetProjectName(string name);

    void SetProjectFileName(string filename);
}
