/*
 * Describes one node in a tree of categories that group machine component descriptors. The
 * browsing interface sees the same SubCategories and MachineComponents lists through explicit
 * members. A system category adds itself to a shared list of all categories and to the unique item
 * store as soon as it is built. Two instances are equal when their Ids match, and the hash code
 * comes from that Id alone.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Model;

namespace ch.AlraBex.Lantaria.Common.Configuration.MachineComponents;

public class MachineComponentCategoryDescriptor : IBrowsableCategoryDescriptor, IEquatable<MachineComponentCategoryDescriptor>, IUniqueItem
{
    public Guid Id { get; }
    public string Name { get; }

    IEnumerable<IBrowsableCategoryDescriptor> IBrowsableCategoryDescriptor.SubCategories => SubCategories;
    IEnumerable<IElementDescriptor> IBrowsableCategoryDescriptor.Items => MachineComponents;

    /// <summary>
    /// Both lists start empty in the constructor and are filled by callers afterwards.
    /// </summary>
    public List<MachineComponentCategoryDescriptor> SubCategories { get; }
    public List<MachineComponentDescriptor> MachineComponents { get; }


    public MachineComponentCategoryDescriptor(Guid id, string name, bool isSystemCategory = true)
    {
        Id = id;
        Name = name;
        SubCategories = new List<MachineComponentCategoryDescriptor>();
        MachineComponents = new List<MachineComponentDescriptor>();
        // The flag defaults to true, so categories are registered unless false is passed.
        // Non-system categories stay out of the shared list and the store.
        if (isSystemCategory)
        {
            MachineComponentProviders.AllMachinesComponentCategoriesDescriptors.Add(this);
            UniqueItemStore.Instance.Register(this);
        }
    }

    public bool Equals(MachineComponentCategoryDescriptor other)
    {
        if (other is null)
            return false;
        if (ReferenceEquals(this, other))
            return true;
        return Id.Equals(other.Id);
    }

    public override bool Equals(object obj)
    {
        if (obj is null)
            return false;
        if (ReferenceEquals(this, obj))
            return true;
        // The exact-type check means an instance of a derived type never equals a base instance,
        // even with the same Id.
        return obj.GetType() == GetType() && Equals((MachineComponentCategoryDescriptor)obj);
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }

    public static bool operator ==(MachineComponentCategoryDescriptor left, MachineComponentCategoryDescriptor right)
    {
        // The static object.Equals gives true for two nulls and false for one null. Otherwise it
        // calls the overridden Equals, which compares Ids.
        return Equals(left, right);
    }

    public static bool operator !=(MachineComponentCategoryDescriptor left, MachineComponentCategoryDescriptor right)
    {
        return !Equals(left, right);
    }

    public override string ToString()
    {
        // The char literals put real braces into the text, giving "{ Name = X, Id = Y }".
        return $"{'{'} Name = {Name}, Id = {Id} {'}'}";
    }
}
