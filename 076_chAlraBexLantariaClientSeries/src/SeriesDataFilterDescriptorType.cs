/*
 * Names a kind of series data filter by a Guid and gives it value equality, so separately created
 * instances with the same Guid compare and hash as equal. TimeRange is the one predefined kind.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Series;

public class SeriesDataFilterDescriptorType : IEquatable<SeriesDataFilterDescriptorType>
{
    public static SeriesDataFilterDescriptorType TimeRange =
        new SeriesDataFilterDescriptorType(new Guid("7f108d78-c4f7-4445-9d99-4590efadac29"));

    public Guid TypeIdentifier { get; }

    public SeriesDataFilterDescriptorType(Guid typeIdentifier)
    {
        TypeIdentifier = typeIdentifier;
    }

    public bool Equals(SeriesDataFilterDescriptorType other)
    {
        return other is not null && Equals(TypeIdentifier, other.TypeIdentifier);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as SeriesDataFilterDescriptorType);
    }

    public override int GetHashCode()
    {
        return TypeIdentifier.GetHashCode();
    }
}
