using System;

namespace ch.AlraBex.Lantaria.DataRepository.BasicMath
{
  using Resources = ch.AlraBex.Lantaria.DataRepository.Properties.Resources;

  public static class BasicMathDataRepositoryContentIdentifierProvider
  {
    public static readonly DataRepositoryContentIdentifier BasicMathScalarDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("d653bb16-6d61-42b4-b186-6b912eb6eadb"), Resources.DataRepositoryContent_BasicMathScalarData, false);
  }
}
