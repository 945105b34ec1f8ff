using System;

namespace ch.AlraBex.Lantaria.DataRepository.CsvGateway
{
  using Resources = ch.AlraBex.Lantaria.DataRepository.Properties.Resources;

  public static class CsvGatewayDataRepositoryContentIdentifierProvider
  {
    public static readonly DataRepositoryContentIdentifier CsvGatewayScalarDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("3e090726-1fa7-4731-9d15-90378bb24433"), Resources.DataRepositoryContent_CsvGatewayScalarData, false);
    public static readonly DataRepositoryContentIdentifier CsvGatewayVectorDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("f469194c-da4f-408c-af2e-360245238332"), Resources.DataRepositoryContent_CsvGatewayVectorData, false);
  }
}
