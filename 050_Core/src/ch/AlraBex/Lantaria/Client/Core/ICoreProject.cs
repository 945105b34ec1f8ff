using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Matching;

namespace ch.AlraBex.Lantaria.Client.Core;

public interface ICoreProject : IDisposable
{
    event EventHandler<ICoreProject, EventArgs> NameChanged;

    event EventHandler<ICoreProject, EventArgs> ModifiedStatusChanged;

    string Name { get; set; }

    bool IsModified { get; set; }

    string FileName { get; set; }

    IEnumerable<IDataInterface> DataInterfaces { get; set; }

    void Serialize(Stream stream);

    void Deserialize(Stream stream, string projectPath);

    IEnumerable<ConfigurationNodeMatchingInfo> AdaptProjectToNewConfiguration(IConfigurationRootNode previousConfiguration, IConfigurationRootNode activeConfiguration);
}
