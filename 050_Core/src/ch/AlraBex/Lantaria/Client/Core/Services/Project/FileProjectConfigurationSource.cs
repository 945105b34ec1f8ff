/*
 * Stores a configuration in a local file, either as a plain stream serialized by
 * ConfigurationPersistanceManager or inside a password-protected zip archive holding one fixed
 * entry. IsEncrypted is fixed at construction and selects the format used by Save. Open instead
 * probes the file each time it is called. Open also passes back the hasUnsavedConversion flag from
 * Load. CanSave is always true and Close does nothing.
 */
using System;

using Serialization = ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using Common = ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using System.IO;
using ch.AlraBex.Lantaria.Persistance;

namespace ch.AlraBex.Lantaria.Client.Core.Services.Project
{
    /// <summary>
    /// Configuration source allowing access configuration on a local file.
    /// </summary>
    public class FileProjectConfigurationSource
        : ProjectConfigurationSource, IEncryptableProjectConfigurationSource
    {
        #region Contants
        /// <summary>
        /// The same entry name is used for extracting and for creating the archive, so archives
        /// written by Save can be read back by Open.
        /// </summary>
        private const string CONFIG_FILE_NAME_IN_ENCRYPTED_ARCHIVE = "configuration.xml";
        #endregion

        #region Properties
        /// <summary>
        /// Also returned as Name.
        /// </summary>
        public string FileName { get; }

        /// <inheritdoc />
        public override string Name => this.FileName;
        #endregion


        /// <summary>
        /// Default constructor.
        /// </summary>
        public FileProjectConfigurationSource(string fileName)
        {
            this.FileName = fileName ?? throw new ArgumentNullException(nameof(fileName));
            // The format is detected from the file itself, so a path to a zip archive yields
            // IsEncrypted true.
            this.IsEncrypted = ArchiveHelper.IsZipFile(fileName);
        }

        /// <summary>
        /// Constructor with isEncrypted.
        /// </summary>
        public FileProjectConfigurationSource(string fileName, bool isEncrypted)
        {
            this.FileName = fileName ?? throw new ArgumentNullException(nameof(fileName));
            // Lets the caller choose the save format without probing the file.
            this.IsEncrypted = isEncrypted;
        }

        #region Methods
        /// <inheritdoc/>
        public IConfigurationRootNode Open(ConfigurationStatus status, out bool hasUnsavedConversion)
        {
            // Null cannot reach this point because both constructors reject it, so this check only
            // catches an empty name.
            if (string.IsNullOrEmpty(this.FileName))
            {
                throw new InvalidOperationException("Specified file is null or empty");
            }

            switch (status)
            {
                case ConfigurationStatus.Active:
                case ConfigurationStatus.Current:
                    // URN 132670 
                    if (!File.Exists(this.FileName))
                    {
                        // Active and Current are handled identically, because a file holds a
                        // single configuration.
                        throw new FileNotFoundException();
                    }

                    // The read format is decided by the file's content at open time, not by
                    // IsEncrypted.
                    if (!ArchiveHelper.IsZipFile(FileName))
                    {
                        return this.OpenUnencryptedFileConfiguration(out hasUnsavedConversion);
                    }

                    return this.OpenEncryptedFileConfiguration(out hasUnsavedConversion);

                case ConfigurationStatus.All:
                    throw new NotSupportedException($"{nameof(status)} {status}");

                default:
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }
        }

        /// <inheritdoc/>
        public override void Save(IConfigurationRootNode configuration)
        {
            // The format comes from IsEncrypted. For example, a source built with (path, true)
            // writes a zip archive even if the existing file was plain.
            if (!this.IsEncrypted)
            {
                this.SaveUnencryptedFile(configuration);
            }
            else
            {
                this.SaveEncryptedFile(configuration);
            }
        }

        /// <inheritdoc/>
        public override bool CanSave()
        {
            return true;
        }

        /// <inheritdoc/>
        public override void Close()
        {
        }
        #endregion

        #region Private methods
        private Common.Configuration.LantariaConfiguration OpenUnencryptedFileConfiguration(out bool hasUnsavedConversion)
        {
            // The file is opened read-only and is released when loading ends.
            using (Stream stream = new SafeFinalizerFileStream(this.FileName, FileMode.Open, FileAccess.Read))
            {
                return Serialization.ConfigurationPersistanceManager.Instance.Load<LantariaConfiguration>(stream, out hasUnsavedConversion);
            }
        }

        private Common.Configuration.LantariaConfiguration OpenEncryptedFileConfiguration(out bool hasUnsavedConversion)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The entry is extracted into memory using EncryptionPassword, so the password has
                // to be set before opening a zipped file.
                ArchiveHelper.ExtractFileToStream(this.FileName, this.EncryptionPassword, CONFIG_FILE_NAME_IN_ENCRYPTED_ARCHIVE, stream);

                return Serialization.ConfigurationPersistanceManager.Instance.Load<LantariaConfiguration>(stream, out hasUnsavedConversion);
            }
        }

        private void SaveUnencryptedFile(IConfigurationRootNode configuration)
        {
            // FileMode.Create creates the file or truncates an existing one.
            using (Stream stream = new SafeFinalizerFileStream(this.FileName, FileMode.Create))
            {
                // The UTC stamp is written onto the caller's configuration object before
                // serialization, so it appears in the saved output.
                configuration.LastModification = DateTime.UtcNow;
                Serialization.ConfigurationPersistanceManager.Instance.Save(stream, configuration);
            }
        }

        private void SaveEncryptedFile(IConfigurationRootNode configuration)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                configuration.LastModification = DateTime.UtcNow;
                // The configuration is serialized to memory first, and the archive is then built
                // from that buffer under the fixed entry name.
                Serialization.ConfigurationPersistanceManager.Instance.GenerateConfiguration(memoryStream, configuration);
                ArchiveHelper.CreateArchive(this.FileName, this.EncryptionPassword, CONFIG_FILE_NAME_IN_ENCRYPTED_ARCHIVE, memoryStream);
            }
        }
        #endregion


        /// <summary>
        /// The same password is used for extracting in Open and for creating the archive in Save.
        /// </summary>
        public string EncryptionPassword { get; set; }

        /// <summary>
        /// Is the configuration file encrypted ?
        /// </summary>
        public bool IsEncrypted { get; }
    }
}
