/*
 * Abstract base that leaves every ITransferablePackage member, Dispose included, to derived
 * classes. The setters are protected, so only a subclass can change the identifier, revisions,
 * nullable entry times or last-package flag, while HasData and PackageContentsCount are read-only.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public abstract class TransferablePackage : ITransferablePackage
    {
        public abstract DataRepositoryContentIdentifier Identifier { get; protected set; }
        public abstract bool HasData { get; }
        public abstract IEnumerable<(LantariaConfigurationIdentifier identifier, int revision)> ConfigurationRevisions { get; protected set; }
        public abstract int PackageContentsCount { get; }
        public abstract DateTime? FirstEntry { get; protected set; }
        public abstract DateTime? LastEntry { get; protected set; }
        public abstract bool IsLastPackageForDataType { get; protected set; }

        public abstract void Dispose();
    }
}
