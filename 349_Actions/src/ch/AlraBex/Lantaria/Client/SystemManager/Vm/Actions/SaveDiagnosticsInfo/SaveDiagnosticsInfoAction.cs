/*
 * Writes the diagnostics bytes that a subclass reads from one card to the file named by FileName.
 * When IsPasswordProtected is true, the written file is then replaced by a password-protected zip
 * archive that contains it.
 */
using System.IO;
using ch.AlraBex.Lantaria.Configuration.Utils;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.SaveDiagnosticsInfo
{
    public abstract class SaveDiagnosticsInfoAction
    {
        private const string ZIP_PASSWORD = "<zip-password>";

        private readonly ISystemManagerNode m_card;
        public string FileName { get; set; }

        /// <summary>
        /// Never set in this class, so it stays false unless a subclass overrides it.
        /// </summary>
        public virtual bool IsPasswordProtected { get; }

        protected SaveDiagnosticsInfoAction(ISystemManagerNode card)
        {
            m_card = card;
        }

        public void Execute()
        {
            SaveFile(FileName, GetDiagnosticsInformation(m_card), IsPasswordProtected);
        }

        protected abstract byte[] GetDiagnosticsInformation(ISystemManagerNode node);

        private static void SaveFile(string fileName, byte[] fileContent, bool isPasswordProtected)
        {
            // FileMode.Create makes the file or truncates an existing one, so an earlier file at
            // that path is overwritten.
            using (var fileStream = new SafeFinalizerFileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                fileStream.Write(fileContent, 0, fileContent.Length);
                fileStream.Flush();
            }

            if (isPasswordProtected)
            {
                EncryptGzipFile(fileName);
            }
        }

        private static void EncryptGzipFile(string fileName)
        {
            // The temporary archive name is built by cutting at the last dot, so "out\card.tar.gz"
            // gives "out\card.tar.temp" in the same folder.
            var compressed = fileName.Substring(0, fileName.LastIndexOf(".", System.StringComparison.Ordinal)) + ".temp";
            using (var zipArchive = new ZipArchive(compressed))
            {
                zipArchive.Password = ZIP_PASSWORD;
                zipArchive.AddFile(fileName);
                zipArchive.Save();
            }

            // The plain file is deleted before the archive is moved onto its name, so the zip ends
            // up at the path the user chose.
            FileEx.SafeDelete(fileName, 10000);
            FileEx.SafeMove(compressed, fileName, null, 10000);
        }
    }
}
