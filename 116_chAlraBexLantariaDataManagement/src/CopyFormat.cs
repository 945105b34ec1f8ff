/*
 * Defines a copy format whose identity is its Guid Id, so two instances are equal and hash alike
 * when their Ids match, whatever their names or priorities. Ordering follows Priority instead, so
 * sorting ranks formats by Priority while equality ignores it, and a null format sorts below any
 * real one. A built-in CSV format with priority 5 is exposed as a shared static instance.
 */
using System;

namespace ch.AlraBex.Lantaria.DataManagement;

public sealed partial class CopyFormat : IEquatable<CopyFormat>, IComparable<CopyFormat>, IComparable
{
    #region Implementation of IEquatable<T>

    /// <inheritdoc />
    public bool Equals(CopyFormat other)
    {
        if (other == null)
        {
            return false;
        }

        if (this == other)
        {
            return true;
        }

        // Name and Priority play no part in equality, only the Guid does.
        return Id.Equals(other.Id);
    }

    #endregion

    #region Overrides of Object

    /// <inheritdoc />
    public override string ToString()
    {
        return Properties.Resources.CopyFormat_CopyFormat + Name;
    }

    #region Overrides of Object

    /// <inheritdoc />
    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // Any non-CopyFormat object, such as a Guid equal to Id, compares unequal.
        return obj is CopyFormat && Equals((CopyFormat)obj);
    }

    #endregion

    /// <inheritdoc />
    public override int GetHashCode()
    {
        // Hashing on Id alone keeps hash codes consistent with Equals.
        return Id.GetHashCode();
    }

    #endregion

    #region Implementation of IComparable

    /// <inheritdoc />
    public int CompareTo(CopyFormat other)
    {
        if (other == null)
        {
            // Any format ranks above null, so nulls sort first in ascending order.
            return 1;
        }

        return Priority.CompareTo(other.Priority);
    }

    /// <inheritdoc />
    public int CompareTo(object obj)
    {
        return CompareTo(obj as CopyFormat);
    }

    #endregion

    public static readonly CopyFormat CsvCopyFormat =
        new(new Guid(Properties.Resources.CopyFormat_CsvCopyFormatId), Properties.Resources.CopyFormat_CsvCopyFormatName, 5);

    #region Properties

    /// <summary>
    /// Gets the unique identifier of this copy format.
    /// </summary>
    public Guid Id { get; }

    /// <summary>
    /// Gets the name of this copy format.
    /// </summary>
    public string Name { get; }

    /// <summary>
    /// Orders formats in CompareTo: a higher value sorts later.
    /// </summary>
    public int Priority { get; }

    #endregion

    #region Constructors

    public CopyFormat(Guid id, string name, int priority)
    {
        Id = id;
        Name = name;
        Priority = priority;
    }

    #endregion
}
