/*
 * Holds a user-defined composed sensor chain that is never a system chain and whose tracking state
 * is switched on and off by EnableTracking and DisableTracking. SetDefaultProperties picks the
 * first known transducer of a given sensor family and clears the galvanic separator. Its
 * persistence definition declares no properties of its own and chains to the composed-chain
 * definition, so saved state comes from the parent.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors.Chains;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

[LocalizedDisplayName(typeof(SensorChains), nameof(SensorChains.CustomComposedSensorChain))]
public class CustomComposedSensorChain : ComposedSensorChain, ITrackableSensorChain
{
    public static readonly PersistedElementDefinition<CustomComposedSensorChain> PersistanceDefinition;

    /// <summary>
    /// Starts false, so a new chain is untracked until EnableTracking is called.
    /// </summary>
    private bool _mustBeTracked;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override bool IsSystem => false;

    public override bool MustBeTracked => _mustBeTracked;

    public CustomComposedSensorChain() { }
    public CustomComposedSensorChain(Guid id) : base(id) { }

    public void SetDefaultProperties(SensorFamily sensorFamily)
    {
        // Takes the first match in the order of Transducers.AllTransducers; if no transducer
        // belongs to the family, the method throws before changing anything.
        var firstTransducer = Transducers.AllTransducers.FirstOrDefault(t => Equals(t.SensorFamily, sensorFamily));
        if (firstTransducer == null)
        {
            throw new InvalidOperationException("Cannot find a transducer for the selected sensor family");
        }
        TransducerConfiguration.SetNewTransducer(firstTransducer);
        GalvanicSeparatorConfiguration.SetNewGalvanicSeparator(null);
    }

    public void EnableTracking() => _mustBeTracked = true;

    public void DisableTracking() => _mustBeTracked = false;

    static CustomComposedSensorChain()
    {
        // The factory lambda lets the persistence layer rebuild an instance from its stored id.
        PersistanceDefinition = new PersistedElementDefinition<CustomComposedSensorChain>(
            nameof(CustomComposedSensorChain),
            new IPropertyDefinition<CustomComposedSensorChain>[] { },
            id => new CustomComposedSensorChain(id),
            ComposedSensorChain.PersistanceDefinition);
    }
}
