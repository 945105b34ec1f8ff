/*
 * A history entry for a project file, keyed by its file name string. Equality, hashing and the
 * ordering tie-break all use that exact string, case-sensitively, so two spellings of one path
 * count as separate entries. Sorted order looks at LastUsed first. File wraps the name in a
 * FileInfo that is built on first access.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConnectionsHistoryService.ProjectReference
{
    public class FileProjectReference : ProjectReference, IDefinedObject, IDefinitionCapableObject, IComparable<FileProjectReference>, IEquatable<FileProjectReference>
    {
        public static readonly PersistedElementDefinition<FileProjectReference> PersistanceDefinition = new PersistedElementDefinition<FileProjectReference>(
            "FileProjectReference",
            new IPropertyDefinition<FileProjectReference>[]
            {
                new ObjectDefinition<FileProjectReference,string>("FileName",
                    n => n.FileName,
                    (n, v) => n.FileName = v)
            },
            () => new FileProjectReference(),
            ProjectReference.PersistanceDefinition);
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        public string FileName { get; private set; }
        private FileInfo? _fileInfo;

        /// <summary>
        /// Built from FileName on the first read and cached, so later reads return the same
        /// FileInfo instance.
        /// </summary>
        public FileInfo File => _fileInfo ??= new FileInfo(FileName);

        /// <summary>
        /// Reached only through the persistence factory; FileName stays null until a stored value
        /// is written through its private setter.
        /// </summary>
        private FileProjectReference()
        {
        }

        public FileProjectReference(string fileName)
        {
            FileName = fileName;
        }

        public int CompareTo(FileProjectReference? other)
        {
            int result = this.LastUsed.CompareTo(other.LastUsed);
            if (result != 0)
                return result;
            // Reached only on equal LastUsed; ordinal comparison puts "B.lp" before "a.lp" because
            // uppercase letters have lower character codes.
            return string.CompareOrdinal(FileName, other.FileName);
        }

        public bool Equals(FileProjectReference? other)
        {
            if (ReferenceEquals(null, other))
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return string.Equals(FileName, other.FileName);
        }

        public override bool Equals(object? obj)
        {
            if (ReferenceEquals(null, obj))
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            if (obj.GetType() != this.GetType())
                return false;
            return Equals((FileProjectReference)obj);
        }

        public override int GetHashCode()
        {
            // A null name hashes to 0, which matches Equals treating two null names as equal.
            return FileName != null ? FileName.GetHashCode() : 0;
        }
    }
}
