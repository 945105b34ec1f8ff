/*
 * Holds the single file definition for hydro vector data files. It binds together the standard
 * header information, the vector content identifier, the Vector data type, version 2.0, the vector
 * row size and HydroVectorDataEntity.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.DataRepository.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Hydro;

public static class HydroVectorDataFileDefinition
{
	public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(HdFileHeaderInformationProvider.DataFileHeaderInformationStandard, HydroDataRepositoryContentIdentifierProvider.HydroVectorDataRepositoryContentIdentifier, HydroGlobalProvider.PackageId, DataType.Vector, HydroVectorDataFile.FileVersion, HydroVectorDataFile.RowSize, global::StringTable.Get(33915), new Type[1] { typeof(HydroVectorDataEntity) });
}
