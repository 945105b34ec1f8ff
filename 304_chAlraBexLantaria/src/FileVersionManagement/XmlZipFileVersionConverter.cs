/*
 * Lets a ZIP version converter work on one XML entry. Convert(ZipArchive, Stream) parses the
 * stream into an XmlDocument and hands it to the subclass's Convert(XmlDocument), which edits it
 * in place. The edited document is then saved into a new MemoryStream, which is returned.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.FileVersionManagement {
    public abstract class XmlZipFileVersionConverter : ZipFileVersionConverter {
        protected abstract void Convert(XmlDocument document);

        protected XmlZipFileVersionConverter(string zipFileName, System.Version versionFrom, System.Version versionTo, Assembly executingAssembly)
            : base(zipFileName, versionFrom, versionTo, executingAssembly) {
        }

        public override Stream Convert(ZipArchive zipArchive, Stream stream) {
            var document = new XmlDocument();

            document.Load(stream);
            Convert(document);

            var memoryStream = new MemoryStream();

            document.Save(memoryStream);
            memoryStream.Flush();

            return memoryStream;
        }
    }
}
