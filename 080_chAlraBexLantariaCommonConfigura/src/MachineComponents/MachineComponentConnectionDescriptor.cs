using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

/// <summary>
/// Represent a connection between two components
/// </summary>
public class MachineComponentConnectionDescriptor : IEquatable<MachineComponentConnectionDescriptor>, IUniqueItem
{
    /// <summary>
    /// Id of the connection
    /// </summary>
    public Guid Id { get; }
    /// <summary>
    /// Computation order
    /// </summary>
    public int Order { get; }
    /// <summary>
    /// Machine componenent containing the connection
    /// </summary>
    public MachineComponentDescriptor MachineComponentDescriptor { get; set; }

    /// <summary>
    /// True if the connection is a forward connection
    /// </summary>
    public bool IsForwardConnection => MachineComponentDescriptor.ForwardConnections.Contains(this);

    /// <summary>
    /// True if the connection is a backward connection
    /// </summary>
    public bool IsBackwardConnection => !IsForwardConnection;

    /// <summary>
    /// Every connection registers itself, with no opt-out. Its owner is set later by the
    /// MachineComponentDescriptor constructor; until then IsForwardConnection and ToString
    /// dereference a null owner and throw.
    /// </summary>
    public MachineComponentConnectionDescriptor(Guid id, int order = 1)
    {
        Id = id;
        Order = order;
        MachineComponentProviders.AllMachineComponentConnectionDescriptor.Add(this);
        UniqueItemStore.Instance.Register(this);
    }

    public bool Equals(MachineComponentConnectionDescriptor? other)
    {
        if (other is null) 
            return false;
        if (ReferenceEquals(this, other)) 
            return true;
        // Only Id counts; Order and owner are ignored.
        return Id.Equals(other.Id);
    }

    public override bool Equals(object? obj)
    {
        if (obj is null) 
            return false;
        if (ReferenceEquals(this, obj)) 
            return true;
        // The exact runtime type must match, so subclasses with the same Id are never equal.
        return obj.GetType() == GetType() && Equals((MachineComponentConnectionDescriptor)obj);
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }

    public static bool operator ==(MachineComponentConnectionDescriptor left, MachineComponentConnectionDescriptor right)
    {
        return Equals(left, right);
    }

    public static bool operator !=(MachineComponentConnectionDescriptor left, MachineComponentConnectionDescriptor right)
    {
        return !Equals(left, right);
    }
    
    public override string ToString()
    {
        // Any connection not in the owner's forward list prints as BW, for example "Gearbox - BW -
        // 1".
        return $"{MachineComponentDescriptor.Name} - {(IsForwardConnection ? "FW" : "BW")} - {Order.ToString()}";
    }
}
