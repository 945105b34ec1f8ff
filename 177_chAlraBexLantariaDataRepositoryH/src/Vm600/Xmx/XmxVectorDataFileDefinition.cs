/*
 * Holds the single file definition for XMX vector files. It is built from the standard header
 * information, the vector content identifier, the package id, DataType.Vector, XmxVectorDataFile's
 * version and row size, and IXmxVectorDataEntity as the entity type.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;


public static class XmxVectorDataFileDefinition
{

	#region "Methods - Non-Public"

	/// <summary>
	/// Initializes the XMX vector data file definition instance ressources.
	/// </summary>
	public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
		HdFileHeaderInformationProvider.DataFileHeaderInformationStandard,
		DataRepository.Vm600.XmxDataRepositoryContentIdentifierProvider.XmxVectorDataRepositoryContentIdentifier,
		GlobalProvider.PackageId, DataType.Vector,
		XmxVectorDataFile.FileVersion, XmxVectorDataFile.RowSize, nameof(XmxVectorDataFileDefinition),
		typeof(IXmxVectorDataEntity));

	#endregion
}
