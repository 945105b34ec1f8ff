/*
 * Process-wide singleton that maps an input channel to an input/output identifier by asking the
 * registered factories in turn. Factories are added with Register, and a lookup uses the first one
 * that accepts the channel.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Bus;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;

namespace ch.AlraBex.Lantaria.Vm600.Vm600.Bus.InputOutputIdentifier;

public class InputOutputIdentifierRegistry
{
    public static InputOutputIdentifierRegistry Instance { get; } = new InputOutputIdentifierRegistry();

    private readonly List<IInputOutputIdentifierFactory> _factories = new List<IInputOutputIdentifierFactory>();

    private InputOutputIdentifierRegistry()
    {
    }

    public void Register(IInputOutputIdentifierFactory factory)
    {
        _factories.Add(factory);
    }

    public Common.Configuration.Bus.Descriptors.InputOutputIdentifier GetIdentifier(IInputChannel inputChannel)
    {
        // Factories are tried in registration order, so an earlier factory wins when several
        // apply. If none applies, factory is null and the method returns null.
        var factory = _factories.FirstOrDefault(f => f.IsApplicable(inputChannel));
        return factory?.GetIdentifier(inputChannel);
    }
}
