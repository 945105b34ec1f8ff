/*
 * Abstract source that describes its content, item count and time range and writes package data
 * into a stream through Fill. T ties each source to one TransferablePackage subtype, and only
 * subclasses set the descriptive properties.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement;

public abstract class TransferablePackageDataSource<T> where T : TransferablePackage
{
    public abstract DataRepositoryContentIdentifier ContentIdentifier { get; protected set; }
    public abstract int ItemsCount { get; protected set; }
    public abstract DateTime? FirstEntry { get; protected set; }
    public abstract DateTime? LastEntry { get; protected set; }
    public abstract IEnumerable<(LantariaConfigurationIdentifier identifier, int revision)> ConfigurationRevisions { get; protected set; }

    public abstract void Fill(T package, Stream output);
}
