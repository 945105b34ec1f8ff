/*
 * Base for converters that change the archive entry named by ZipFileName from VersionFrom to
 * VersionTo. The constructor rejects an empty name, a null version and a range where VersionFrom
 * is greater than VersionTo; equal versions pass. Subclasses implement Convert, which receives the
 * archive and an input stream and returns the converted stream.
 */
using System;
using System.IO;
using System.Reflection;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.FileVersionManagement {
    public abstract class ZipFileVersionConverter : IFileVersionConverter {
        protected Assembly ExecutingAssembly;

        protected ZipFileVersionConverter(string zipFileName, System.Version versionFrom, System.Version versionTo, Assembly executingAssembly) {
            if (string.IsNullOrEmpty(zipFileName)) {
                throw new ArgumentException(EncryptedStrings.Get(54658));
            }
            if (versionFrom == null) {
                throw new ArgumentException(EncryptedStrings.Get(54593));
            }
            if (versionTo == null) {
                throw new ArgumentException(EncryptedStrings.Get(54563));
            }
            if (versionFrom > versionTo) {
                throw new ArgumentException(EncryptedStrings.Get(56549));
            }

            ZipFileName = zipFileName;
            VersionFrom = versionFrom;
            VersionTo = versionTo;
            // executingAssembly is stored as given, with no check, so it can be null.
            ExecutingAssembly = executingAssembly;
        }

        public abstract Stream Convert(ZipArchive zipArchive, Stream stream);

        public System.Version VersionFrom { get; }

        public System.Version VersionTo { get; }

        public string ZipFileName { get; }
    }
}
