/*
 * Holds a user-defined generic transducer sensor chain that reports itself as non-system and
 * carries a tracking flag switched by EnableTracking and DisableTracking. All sensor behaviour
 * comes from GenericTransducerSensorChain. Its persistence definition declares no extra properties
 * and chains to the parent definition.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors.Chains;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors;

[LocalizedDisplayName(typeof(SensorChains), nameof(SensorChains.CustomGenericSensorChain))]
public class CustomGenericTransducerSensorChain : GenericTransducerSensorChain, ITrackableSensorChain
{
    public static readonly PersistedElementDefinition<CustomGenericTransducerSensorChain>
        PersistanceDefinition;

    /// <summary>
    /// Starts false, so a new chain is untracked until EnableTracking is called.
    /// </summary>
    private bool _mustBeTracked;

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    public override bool IsSystem => false;

    public override bool MustBeTracked => _mustBeTracked;

    public CustomGenericTransducerSensorChain() { }
    public CustomGenericTransducerSensorChain(Guid id) : base(id) { }

    public void EnableTracking() => _mustBeTracked = true;

    public void DisableTracking() => _mustBeTracked = false;

    static CustomGenericTransducerSensorChain()
    {
        // The empty property array means only the parent's properties are stored; the lambda
        // rebuilds an instance from its persisted id.
        PersistanceDefinition = new PersistedElementDefinition<CustomGenericTransducerSensorChain>(
            nameof(CustomGenericTransducerSensorChain),
            new IPropertyDefinition<CustomGenericTransducerSensorChain>[] { },
            id => new CustomGenericTransducerSensorChain(id),
            GenericTransducerSensorChain.PersistanceDefinition);
    }
}
