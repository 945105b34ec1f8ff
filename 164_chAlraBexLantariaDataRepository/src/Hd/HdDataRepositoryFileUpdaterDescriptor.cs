/*
 * Identifies one file-content updater by the file definition's content identifier and the version
 * step it covers. Equals and GetHashCode let it serve as a key in sets and dictionaries. The
 * description text is derived once from the content name at construction.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    using System;

    /// <summary>
    /// This descriptor is used to identify a specific Hd file updater.
    /// </summary>
    public class HdDataRepositoryFileUpdaterDescriptor : IHdDataRepositoryUpdaterDescriptor
    {
        public IHdDataRepositoryIdentifier DataRepositoryIdentifier { get; }

        /// <summary>
        /// The explicit implementation returns the same object through the base interface type.
        /// </summary>
        IDataRepositoryIdentifier IDataRepositoryUpdaterDescriptor.DataRepositoryIdentifier =>
            this.DataRepositoryIdentifier;

        public Version FromVersion { get; }
        public Version ToVersion { get; }

        public string Description { get; }

        /// <summary>
        /// Read from the file definition on every access, so two descriptors for the same
        /// definition report the same identifier.
        /// </summary>
        public Guid UpdaterIdentifier => this.FileDefinition.FileContentIdentifier.Identifier;

        public IHdFileDefinition FileDefinition { get; }

        public HdDataRepositoryFileUpdaterDescriptor(
            IHdDataRepositoryIdentifier dataRepositoryIdentifier,
            Version fromVersion,
            Version toVersion,
            IHdFileDefinition fileDefinition)
        {
            this.DataRepositoryIdentifier = dataRepositoryIdentifier ??
                                            throw new ArgumentNullException(nameof(dataRepositoryIdentifier));
            this.FromVersion = fromVersion ?? throw new ArgumentNullException(nameof(fromVersion));
            this.ToVersion = toVersion ?? throw new ArgumentNullException(nameof(toVersion));
            this.FileDefinition = fileDefinition ?? throw new ArgumentNullException(nameof(fileDefinition));
            // Built after FileDefinition is assigned, because it reads the content name from it.
            this.Description = "Data file content update for " + this.FileDefinition.FileContentIdentifier.Name;
        }

        /// <summary>
        /// Only another descriptor of this exact class can be equal, and a null or another
        /// implementation gives false. The repository identifier and the description are not
        /// compared.
        /// </summary>
        public bool Equals(IHdDataRepositoryUpdaterDescriptor other)
        {
            return other is HdDataRepositoryFileUpdaterDescriptor updaterDescriptor &&
                updaterDescriptor.FileDefinition.FileContentIdentifier.Identifier.Equals(this.FileDefinition
                    .FileContentIdentifier.Identifier) &&
                this.FromVersion.Equals(updaterDescriptor.FromVersion) && this.ToVersion.Equals(updaterDescriptor.ToVersion);
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as IHdDataRepositoryUpdaterDescriptor);
        }

        /// <summary>
        /// Combines the same three values that Equals compares, so equal descriptors always hash
        /// alike. The type hash term is the same for every instance.
        /// </summary>
        public override int GetHashCode()
        {
            return typeof(HdDataRepositoryFileUpdaterDescriptor).GetHashCode() ^
                this.FileDefinition.FileContentIdentifier.Identifier.GetHashCode() ^
                this.FromVersion.GetHashCode() ^ this.ToVersion.GetHashCode();
        }
    }
}
