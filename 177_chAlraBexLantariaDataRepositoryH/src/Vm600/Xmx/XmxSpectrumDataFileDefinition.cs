/*
 * Describes the spectrum data file format to the repository. It names the header layout with data
 * format, the content identifier, the package, the data type, the version, the fixed row size, the
 * file extension and the two entity types stored in such files.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;


using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Vm600;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

public static class XmxSpectrumDataFileDefinition
{
    /// <summary>
    /// Version and row size are taken from XmxSpectrumDataFile, so a change to the row layout
    /// carries over here.
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
        HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
        XmxDataRepositoryContentIdentifierProvider.XmxSpectrumDataRepositoryContentIdentifier,
        GlobalProvider.PackageId, // PackageId
        DataType.Spectrum,
        XmxSpectrumDataFile.FileVersion,
        XmxSpectrumDataFile.RowSize,
        ".ssm1",
        [
            typeof(XmxSpectrumDataEntity),
            typeof(XmxMultiChannelSpectrumDataEntity)
        ]);
}
