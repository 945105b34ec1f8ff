/*
 * Holds the single scalar file definition that the scalar writer uses. It pairs the standard
 * header information and the scalar content identifier with the package id, the Scalar data type
 * and the IXmxScalarDataEntity entity type.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx
{
    public static class XmxScalarDataFileDefinition
    {
        /// <summary>
        /// Version and row size come from XmxScalarDataFile, so a layout change there flows into
        /// this definition.
        /// </summary>
        public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
            HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
            ch.AlraBex.Lantaria.DataRepository.Vm600.XmxDataRepositoryContentIdentifierProvider.XmxScalarDataRepositoryContentIdentifier,
            ch.AlraBex.Lantaria.Standard.Vm600.GlobalProvider.PackageId,
            ch.AlraBex.Lantaria.Common.Configuration.DataType.Scalar,
            XmxScalarDataFile.FileVersion,
            XmxScalarDataFile.RowSize,
            "4-20mA",
            typeof(IXmxScalarDataEntity));
    }
}
