using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.FileVersionManagement;

namespace ch.AlraBex.Lantaria.Client.Core;

public class PackageInformation
{
    public string PackageName { get; }

    public Version FileVersion { get; }

    public IEnumerable<IFileVersionConverter> FileVersionConverters { get; }

    public PackageInformation(string packageName, Version fileVersion, IEnumerable<IFileVersionConverter> fileVersionConverters)
    {
        PackageName = packageName ?? throw new ArgumentNullException(nameof(packageName));
        FileVersion = fileVersion ?? throw new ArgumentNullException(nameof(fileVersion));
        FileVersionConverters = fileVersionConverters ?? Array.Empty<IFileVersionConverter>();
    }
}
