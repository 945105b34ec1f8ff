using System;

namespace ch.AlraBex.Lantaria.DataRepository.Xmc
{
  using Resources = ch.AlraBex.Lantaria.DataRepository.Properties.Resources;

  public static class XmcDataRepositoryContentIdentifierProvider
  {
    public static readonly DataRepositoryContentIdentifier XmcScalarDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("24cde26d-f8c6-4392-9d00-06e33edbcc1f"), Resources.DataRepositoryContent_XmcScalarData, false);
    public static readonly DataRepositoryContentIdentifier XmcVectorDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("5dd13d07-641c-47d8-b153-105a1ac3e6ef"), Resources.DataRepositoryContent_XmcVectorData, false);
    public static readonly DataRepositoryContentIdentifier XmcPhasorDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("4e697f4d-8798-4972-a63c-2757677f1ca1"), Resources.DataRepositoryContent_XmcPhasorData, false);
    public static readonly DataRepositoryContentIdentifier XmcSpectrumDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("962594fb-1999-45ad-8f31-bfbf853dfad9"), Resources.DataRepositoryContent_XmcSpectrumData, true);
    public static readonly DataRepositoryContentIdentifier XmcWaveformDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("b8821c45-5087-4768-b48f-b86861edab2f"), Resources.DataRepositoryContent_XmcWaveformData, true);
    public static readonly DataRepositoryContentIdentifier XmcOrbitDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("387ba56c-5da8-4f74-891a-874a1a838a21"), Resources.DataRepositoryContent_XmcOrbitData, true);
    public static readonly DataRepositoryContentIdentifier XmcCartesianPairDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("a441dec5-de9f-46c1-b8b6-f0fbdd1e8554"), Resources.DataRepositoryContent_XmcCartesianPairData, false);
    public static readonly DataRepositoryContentIdentifier XmcFilteredOrbitDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("59e55c38-5681-4cd8-9645-6f9e6517a711"), Resources.DataRepositoryContent_XmcFilteredOrbitData, false);
    public static readonly DataRepositoryContentIdentifier XmcFullSpectrumDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("962a8263-bba8-4ed6-99eb-9bb255fdcca8"), Resources.DataRepositoryContent_XmcFullSpectrumData, true);
    public static readonly DataRepositoryContentIdentifier XmcFrequencyLineDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("a75b325e-048a-40a7-ab1b-fbb122494090"), Resources.DataRepositoryContent_XmcFrequencyLineData, false);
  }
}
