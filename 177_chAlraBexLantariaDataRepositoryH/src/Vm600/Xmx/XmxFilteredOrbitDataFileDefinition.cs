using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Vm600;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

/// <summary>
/// Definition of the Filtered-Orbit file content and structure.
/// </summary>
public static class XmxFilteredOrbitDataFileDefinition
{
    /// <summary>
    /// Definition of the Filtered Orbit file content and structure.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition =
        new HdDataFileDefinition(
            HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
            XmxDataRepositoryContentIdentifierProvider.XmxFilteredOrbitDataRepositoryContentIdentifier,
            GlobalProvider.PackageId,
            DataType.Orbit,
            XmxFilteredOrbitDataFile.FileVersion,
            XmxFilteredOrbitDataFile.RowSize,
            typeof(XmxFilteredOrbitDataFile).Name,
            new[] { typeof(XmxFilteredOrbitDataEntity) });
}
