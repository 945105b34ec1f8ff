using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.DataRepository.Vm600;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Mpc4g2
{
  internal class Mpc4g2WaveformDataFileDefinition
  {
    private const int ROW_SIZE_V01_00 = 113;
    private const int ROW_SIZE_V02_00 = 121;
    public static readonly IHdDataFileDefinition FileDefinition;
    static Mpc4g2WaveformDataFileDefinition()
    {
      FileDefinition = new HdDataFileDefinition(Mpc4g2DataRepositoryContentIdentifierProvider.Mpc4g2WaveformDataRepositoryContentIdentifier, GlobalProvider.PackageId, DataType.Waveform, nameof(Mpc4g2WaveformDataFileDefinition), (IEnumerable<HdDataFileVersionInfo>) new HdDataFileVersionInfo[2]
      {
        new HdDataFileVersionInfo(new Version(1, 0), HdFileHeaderInformationProvider.WaveformDataFileHeaderInformation, ROW_SIZE_V01_00),
        new HdDataFileVersionInfo(new Version(2, 0), HdFileHeaderInformationProvider.WaveformDataFileHeaderInformation, ROW_SIZE_V02_00)
      }, typeof(IMpc4g2WaveformDataEntity), typeof(WaveformPointDataEntity));
    }
  }
}
