namespace ch.AlraBex.Lantaria.DataManagement;

public sealed class CsvTransferablePackageIdentifier
{
    public Guid Identifier { get; private set; }
    public string Name { get; private set; }

    public CsvTransferablePackageIdentifier(Guid identifier, string name)
    {
        if (name == null) throw new ArgumentNullException(nameof(name));

        Identifier = identifier;
        Name = name;
    }
}
