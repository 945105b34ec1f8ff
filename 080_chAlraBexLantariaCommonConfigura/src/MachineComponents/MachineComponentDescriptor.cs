/*
 * Describes a machine component: its display name, image, backward connections toward the source,
 * forward connections toward the sink, and the locations where a sensor can be placed. The
 * constructor points each given connection back at this component. A connection works out whether
 * it is forward by looking in its owner's ForwardConnections, so this back-link must be set before
 * that is read. Each instance adds itself to a shared list of components and to the unique item
 * store. Two instances are equal when their Ids match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery.Descriptor;
using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

/// <summary>
/// Represent a machine component
/// </summary>
public class MachineComponentDescriptor : IElementDescriptor, IEquatable<MachineComponentDescriptor>, IUniqueItem
{
    /// <summary>
    /// Id of the machine component
    /// </summary>
    public Guid Id { get; }
    /// <summary>
    /// Display name
    /// </summary>
    public string Name { get; }
    /// <summary>
    /// Machine component image
    /// </summary>
    public Uri Image { get; }
    /// <summary>
    /// Backward connections of the machine component, towards the machinary source
    /// </summary>
    public IEnumerable<MachineComponentConnectionDescriptor> BackwardConnections { get; }
    /// <summary>
    /// Forward connections of the machine component, towards the measure sink (Monitoring)
    /// </summary>
    public IEnumerable<MachineComponentConnectionDescriptor> ForwardConnections { get; }
    /// <summary>
    /// Processing locations where the sensor can be located
    /// </summary>
    public IEnumerable<MachineComponentPointLocationDescriptor> ProcessingLocations { get; }

    /// <summary>
    /// Both connection sequences must be non-null, because they are concatenated here. They are
    /// kept as the given references, so a lazy sequence is enumerated again by each later reader.
    /// </summary>
    public MachineComponentDescriptor(Guid id, string name, Uri image,
        IEnumerable<MachineComponentConnectionDescriptor> backwardConnections,
        IEnumerable<MachineComponentConnectionDescriptor> forwardConnections,
        IEnumerable<MachineComponentPointLocationDescriptor> processingLocations = null)
    {
        Id = id;
        Name = name;
        Image = image;
        BackwardConnections = backwardConnections;
        ForwardConnections = forwardConnections;
        (BackwardConnections.Concat(ForwardConnections)).ForEach(c => c.MachineComponentDescriptor = this);
        // A null argument becomes a one-element array holding NoSpecificLocation. An empty
        // sequence is kept as empty.
        processingLocations ??= new[] { MachineComponentPointLocationProvider.NoSpecificLocation };
        ProcessingLocations = processingLocations;
        // Registration comes after every property is set, so anything reading the shared list sees
        // a complete component.
        MachineComponentProviders.AllMachinesComponentDescriptors.Add(this);
        UniqueItemStore.Instance.Register(this);
    }

    public bool Equals(MachineComponentDescriptor? other)
    {
        if (other is null) 
            return false;
        if (ReferenceEquals(this, other)) 
            return true;
        return Id.Equals(other.Id);
    }

    public override bool Equals(object? obj)
    {
        if (obj is null) 
            return false;
        if (ReferenceEquals(this, obj)) 
            return true;
        // The exact-type check keeps a derived instance from equalling a base one with the same
        // Id.
        return obj.GetType() == GetType() && Equals((MachineComponentDescriptor)obj);
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }

    public static bool operator ==(MachineComponentDescriptor left, MachineComponentDescriptor right)
    {
        // With two nulls this gives true, and with one null it gives false.
        return Equals(left, right);
    }

    public static bool operator !=(MachineComponentDescriptor left, MachineComponentDescriptor right)
    {
        return !Equals(left, right);
    }

    public override string ToString()
    {
        return $"{'{'} Name = {Name}, Id = {Id} {'}'}";
    }
}
