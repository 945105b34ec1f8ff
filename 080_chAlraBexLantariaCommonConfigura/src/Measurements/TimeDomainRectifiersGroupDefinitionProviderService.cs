/*
 * Keeps an in-memory list of rectifier group definition providers, filled from the constructor's
 * array and from later RegisterProvider calls. It returns the single provider whose IsApplicable
 * accepts a given data entity owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements;

public class TimeDomainRectifiersGroupDefinitionProviderService : ITimeDomainRectifiersGroupDefinitionProviderService
{
    private readonly List<ITimeDomainRectifiersGroupDefinitionProvider> _providers = [];

    public TimeDomainRectifiersGroupDefinitionProviderService
    (ITimeDomainRectifiersGroupDefinitionProvider[] providers)
    {
        // Routes each injected provider through RegisterProvider, so constructor input gets the
        // same checks as later registrations.
        providers.ForEach(RegisterProvider);
    }

    public void RegisterProvider(ITimeDomainRectifiersGroupDefinitionProvider provider)
    {
        ExceptionHelper.ThrowIfNull(provider, nameof(provider));

        _providers.Add(provider);
    }

    public ITimeDomainRectifiersGroupDefinitionProvider GetProvider(IDataEntityOwner dataEntityOwner)
    {
        // Single requires exactly one match. It throws InvalidOperationException when no provider
        // applies or when two or more do, so the applicability rules of registered providers must
        // not overlap, and registration order has no effect on the result.
        return _providers.Single(f => f.IsApplicable(dataEntityOwner));
    }
}
