/*
 * Defines the orbit file format with two row versions, both using the header variant that carries
 * the data format. Version 1.0 rows are 85 bytes and version 2.0 rows are 93 bytes. The writer
 * returns the row size of CurrentVersionInfo from this definition.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository.Vm600;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using System.Collections.Generic;
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
  internal class Mpc4g2OrbitDataFileDefinition
  {
    /// <summary>
    /// The 2.0 row is 8 bytes longer than the 1.0 row: 93 - 85 = 8.
    /// </summary>
    private const int ROW_SIZE_V01_00 = 85;
    private const int ROW_SIZE_V02_00 = 93;
    public static readonly IHdDataFileDefinition FileDefinition;
    static Mpc4g2OrbitDataFileDefinition()
    {
      // The version list goes to the definition with its matching header information and row size,
      // next to the content identifier, package id, DataType.Orbit and the name "OrbitData".
      FileDefinition = new HdDataFileDefinition(Mpc4g2DataRepositoryContentIdentifierProvider.Mpc4g2OrbitDataRepositoryContentIdentifier, GlobalProvider.PackageId, DataType.Orbit, "OrbitData", (IEnumerable<HdDataFileVersionInfo>) new HdDataFileVersionInfo[2]
      {
        new HdDataFileVersionInfo(new Version(1, 0), HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat, 85),
        new HdDataFileVersionInfo(new Version(2, 0), HdFileHeaderInformationProvider.DataFileHeaderInformationWithDataFormat, 93)
      }, typeof(Mpc4g2OrbitDataEntity));
    }
  }
}
