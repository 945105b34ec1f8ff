/*
 * Declares the single file definition for scalar data. It ties together the standard header
 * information, the scalar content identifier, the package id, the scalar data type, the file
 * version and row size from XmcScalarDataFile, the file name, and the entity interface the file
 * accepts.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Xmc;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Xmc
{
    public static class XmcScalarDataFileDefinition
    {
        public static readonly IHdDataFileDefinition FileDefinition
            = new HdDataFileDefinition(
                HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
                XmcDataRepositoryContentIdentifierProvider.XmcScalarDataRepositoryContentIdentifier,
                XmcGlobalProvider.PackageId,
                DataType.Scalar,
                XmcScalarDataFile.FileVersion,
                XmcScalarDataFile.RowSize,
                "ScalarDataFile.dat",
                new[] { typeof(Configuration.Xmc.IXmcScalarDataEntity) });
    }
}
