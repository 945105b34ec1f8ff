/*
 * Pairs a Guid with a name to identify a data type; the name must be non-null, and the Guid is not
 * checked.
 */
namespace ch.AlraBex.Lantaria.DataManagement;

public sealed class DataTypeIdentifier
{
    public Guid Identifier { get; private set; }
    public string Name { get; private set; }

    public DataTypeIdentifier(Guid identifier, string name)
    {
        if (name == null) throw new ArgumentNullException(nameof(name));

        Identifier = identifier;
        Name = name;
    }
}
