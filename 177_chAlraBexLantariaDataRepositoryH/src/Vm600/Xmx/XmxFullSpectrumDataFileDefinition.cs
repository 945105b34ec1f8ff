namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;

using ch.AlraBex.Lantaria.Common.Configuration;
using DataRepository.Vm600;
using Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

/// <summary>
/// Helper object for XMX spectrum data file handling
/// </summary>
public static class XmxFullSpectrumDataFileDefinition
{
    /// <summary>
    /// Definition of an XMX file
    /// </summary>
    public static readonly IHdDataFileDefinition FileDefinition =
        new HdDataFileDefinition(
            HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
            XmxDataRepositoryContentIdentifierProvider.XmxFullSpectrumDataRepositoryContentIdentifier,
            GlobalProvider.PackageId,
            DataType.Spectrum,
            XmxFullSpectrumDataFile.FileVersion,
            XmxFullSpectrumDataFile.RowSize,
            nameof(XmxFullSpectrumDataFileDefinition),
            new[] { typeof(XmxFullSpectrumDataEntity) });
}
