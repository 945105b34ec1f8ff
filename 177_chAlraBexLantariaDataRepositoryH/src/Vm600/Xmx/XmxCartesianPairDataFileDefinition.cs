using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Vm600;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

/// <summary>
/// Definition of the Shaft-Center-Line file content and structure.
/// </summary>
public static class XmxCartesianPairDataFileDefinition
{
    /// <summary>
    /// Definition of the Cartesian-Pair file content and structure.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition =
        new HdDataFileDefinition(
            HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
            XmxDataRepositoryContentIdentifierProvider.XmxCartesianPairDataRepositoryContentIdentifier,
            GlobalProvider.PackageId,
            DataType.Cartesian,
            XmxCartesianPairDataFile.FileVersion,
            XmxCartesianPairDataFile.RowSize,
            typeof(XmxCartesianPairDataFile).Name,
            new[] { typeof(XmxShaftCenterlineDataEntity) });
}
