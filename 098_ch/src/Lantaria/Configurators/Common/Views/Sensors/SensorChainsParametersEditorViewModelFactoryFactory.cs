/*
 * Keeps a static, ordered list of parameters editor factories and hands out the first one that
 * accepts a given sensor chain. The four built-in factories are registered on first use. Further
 * factories can be appended and are consulted only after those.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace Lantaria.Configurators.Common.Views.Sensors;

public static class SensorChainsParametersEditorViewModelFactoryFactory
{
    /// <summary>
    /// The list order decides which factory wins when several report IsApplicable true for the same
    /// chain.
    /// </summary>
    private static readonly List<ISensorChainsParametersEditorViewModelFactory> _factories;

    static SensorChainsParametersEditorViewModelFactoryFactory()
    {
        _factories = new List<ISensorChainsParametersEditorViewModelFactory>();
        // The built-in predicates split chains by type and by tachometer family, so no two of
        // these four accept the same chain.
        RegisterFactory(new ComposedSensorChainParametersEditorViewModelFactory());
        RegisterFactory(new ComposedSensorChainTachoParametersEditorViewModelFactory());
        RegisterFactory(new GenericTransducerSensorChainTachoParametersEditorViewModelFactory());
        RegisterFactory(new GenericTransducerSensorChainParametersEditorViewModelFactory());
    }

    public static void RegisterFactory(ISensorChainsParametersEditorViewModelFactory
        sensorChainParametersEditorViewModelFactory)
    {
        if (sensorChainParametersEditorViewModelFactory == null)
        {
            // Null is rejected here because GetFactory would otherwise call IsApplicable on a null
            // entry.
            throw new ArgumentNullException(nameof(sensorChainParametersEditorViewModelFactory));
        }

        _factories.Add(sensorChainParametersEditorViewModelFactory);
    }

    public static ISensorChainsParametersEditorViewModelFactory GetFactory(ISensorChain sensorChain)
    {
        // Returns null when no registered factory accepts the chain.
        return _factories.FirstOrDefault(f => f.IsApplicable(sensorChain));
    }
}
