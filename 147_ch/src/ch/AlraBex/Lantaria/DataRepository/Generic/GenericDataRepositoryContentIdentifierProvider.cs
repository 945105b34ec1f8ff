using System;

namespace ch.AlraBex.Lantaria.DataRepository.Generic
{
  using Resources = ch.AlraBex.Lantaria.DataRepository.Properties.Resources;

  public static class GenericDataRepositoryContentIdentifierProvider
  {
    public static readonly DataRepositoryContentIdentifier GenericScalarDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("64e257e9-527d-44c8-b6e1-4b24704a13cc"), Resources.DataRepositoryContent_GenericScalarData, false);
    public static readonly DataRepositoryContentIdentifier GenericPhasorDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("dd0401b0-80fc-4874-b96b-a2cf828e6fa9"), Resources.DataRepositoryContent_GenericPhasorData, false);
    public static readonly DataRepositoryContentIdentifier GenericSpectrumDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("9e4bcf44-d7aa-4d67-82c5-fb10b2c4c25d"), Resources.DataRepositoryContent_GenericSpectrumData, true);
    public static readonly DataRepositoryContentIdentifier GenericFullSpectrumDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("af5e1607-8651-4f5d-b282-10af035e77d3"), Resources.DataRepositoryContent_GenericFullSpectrumData, true);
    public static readonly DataRepositoryContentIdentifier GenericFrequencyLineDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("2ed9c09a-f01f-458a-ae0c-0f277c85cf61"), Resources.DataRepositoryContent_GenericFrequencyLineData, false);
    public static readonly DataRepositoryContentIdentifier GenericWaveformDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("8c97e983-45d2-472d-af69-7fe9750bae5c"), Resources.DataRepositoryContent_GenericWaveformData, true);
    public static readonly DataRepositoryContentIdentifier GenericOrbitDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("3a0df4fa-8ee5-4fdb-8e21-1dc4c73946fd"), Resources.DataRepositoryContent_GenericOrbitData, true);
    public static readonly DataRepositoryContentIdentifier GenericFilteredOrbitDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("5dbd4e78-4828-4909-b877-e37ea9bb3c78"), Resources.DataRepositoryContent_GenericFilteredOrbitData, false);
    public static readonly DataRepositoryContentIdentifier GenericVectorDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("9ce7ee8a-264f-47ce-a0bd-1b7c5031dd5a"), Resources.DataRepositoryContent_GenericVectorData, false);
    public static readonly DataRepositoryContentIdentifier GenericCartesianPairDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("6371e8b6-81cd-4cdd-b549-55a9be50d145"), Resources.DataRepositoryContent_GenericCartesianPairData, false);
  }
}
