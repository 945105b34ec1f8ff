/*
 * Declares the single static hd file definition for dms orbit data. It ties the orbit content
 * identifier and package id to the Orbit data type and the "hd" extension, lists two file
 * versions, and accepts IDmsUnfilteredOrbitDataEntity.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.DataRepository.Dms;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms;

/// <summary>
///     Hd file definition for Dms Orbit data.
/// </summary>
public static class DmsOrbitDataFileDefinition
{
    /// <summary>
    /// Fixed row size in the standard file for each version; a reader selects it by the file's
    /// version.
    /// </summary>
    private const int ROW_SIZE_V03_00 = 85;
    private const int ROW_SIZE_V04_00 = 93;

    /// <summary>
    ///     Gets the dms orbit file definition.
    /// </summary>
    /// <value>The dms orbit file definition.</value>
    public static readonly IHdDataFileDefinition FileDefinition = new HdDataFileDefinition(
        DmsDataRepositoryContentIdentifierProvider.DmsOrbitDataRepositoryContentIdentifier,
        DmsGlobalProvider.PackageId,
        DataType.Orbit,
        "hd",
        new HdDataFileVersionInfo[]
        {
            new(
                new Version(3, 0),
                HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
                ROW_SIZE_V03_00),

            new(
                new Version(4, 0),
                HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat,
                ROW_SIZE_V04_00)
        },
        new[] { typeof(IDmsUnfilteredOrbitDataEntity) });
}
