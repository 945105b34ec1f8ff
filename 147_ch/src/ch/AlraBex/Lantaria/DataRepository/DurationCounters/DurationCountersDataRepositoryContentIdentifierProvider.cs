using System;

namespace ch.AlraBex.Lantaria.DataRepository.DurationCounters
{
  using Resources = ch.AlraBex.Lantaria.DataRepository.Properties.Resources;

  public static class DurationCountersDataRepositoryContentIdentifierProvider
  {
    public static readonly DataRepositoryContentIdentifier DurationCountersCurrentStatusDataRepositoryContentIdentifier =
      new DataRepositoryContentIdentifier(new Guid("ea417274-2920-498f-9043-4d9c53637607"), Resources.DataRepositoryContent_DurationCountersCurrentStatusData, false);
  }
}
