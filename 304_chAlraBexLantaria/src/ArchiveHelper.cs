/*
 * Wraps an AES-256, password-protected ZIP library for work on one entry at a time. CreateArchive
 * writes an in-memory buffer as a named entry into a new or existing archive file.
 * ExtractFileToStream and TryExtractFile copy an entry out into a stream rewound to its start.
 * AddFile replaces an entry in an archive the caller keeps open. IsZipFile checks the first four
 * bytes to decide whether an existing file is reopened or replaced.
 */
using System;
using System.IO;
using Aethon.IO;
using ch.AlraBex.Lantaria.Properties;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria
{
    public static class ArchiveHelper
    {
        /// <summary>
        /// Compared with the first four file bytes read by BitConverter as an Int32, so on a
        /// little-endian machine a match means the file starts with 0x50 0x4B 0x03 0x04, the ZIP
        /// local file header signature.
        /// </summary>
        private const int ZIP_LEAD_BYTES = 0x04034b50;
        private static readonly Logger _logger = LoggerProvider.GetLogger("ZipLogger");

        public static void CreateArchive(string archivePath, string password, string fileName, MemoryStream memoryStream)
        {
            ZipArchive zip;
            var archivePathExists = File.Exists(archivePath);
            // An existing ZIP is reopened for writing so its other entries are kept; any other
            // file already at the path is deleted and replaced by a new archive.
            if (archivePathExists && IsZipFile(archivePath))
            {
                zip = new ZipArchive(archivePath, ArchiveOpenMode.Open, ArchiveAccessMode.Write)
                          {
                              Password = password,
                              EncryptionAlgorithm = EncryptionAlgorithm.Aes256
                          };

                // Removing a same-named entry first makes the later AddFile a replacement rather
                // than a duplicate.
                if (zip.FileExists(fileName))
                {
                    zip.DeleteFile(fileName);
                }
            }
            else
            {
                if (archivePathExists)
                {
                    File.Delete(archivePath);
                }

                // New archives store the entry uncompressed but still AES-256 encrypted with the
                // given password.
                zip = new ZipArchive(archivePath, ArchiveOpenMode.CreateNew)
                          {
                              CompressionLevel = 0, //speed over space
                              CompressionMethod = CompressionMethod.Stored,
                              Password = password,
                              EncryptionAlgorithm = EncryptionAlgorithm.Aes256,
                              SaveMode = ArchiveSaveMode.Default //delay write to physical stream.
                          };
            }

            memoryStream.Position = 0;
            zip.AddFile(memoryStream, fileName);

            zip.Close();
        }

        public static void ExtractFileToStream(string archivePath, string password, string fileName, Stream stream)
        {
            // Opened read-only; both branches below close it, and the missing-entry branch closes
            // it before throwing ItemNotFound.
            var zip = GetZipArchive(archivePath, password);
            if (zip.FileExists(fileName))
            {
                try
                {
                    // ZipExceptions, a wrong password among them, are logged and rethrown directly.
                    // Non-ZIP exceptions come back wrapped in a new AggregateException. The stream
                    // must be seekable.
                    zip.ExtractFileAsync(fileName, stream, null).Wait();
                }
                catch (AggregateException ae)
                {
                    ae.Handle(exception =>
                              {
                                  _logger.Error(exception, null, Array.Empty<object>());

                                  if (exception is ZipException ex)
                                  {
                                      throw ex;
                                  }
                                  return false;
                              });
                }
                finally
                {
                    zip.Close();
                }

                // Rewound after the archive is closed so the caller reads the entry from its
                // start; not reached when extraction throws.
                stream.Position = 0; //reset 
            }
            else
            {
                zip.Close();
                throw new ZipException(Properties.Resources.ArchiveFileNotFound, ArchiveProblemType.ItemNotFound);
            }
        }

        /// <summary>
        /// The caller owns the archive, so it is left open. Failures become a false result: a
        /// missing entry returns false without logging, and an extraction error is logged and the
        /// partly filled buffer disposed. Only a null archive throws.
        /// </summary>
        public static bool TryExtractFile(ZipArchive zipArchive, string archiveFilePath, out Stream stream)
        {
            if (zipArchive == null)
            {
                throw new ArgumentNullException(nameof(zipArchive));
            }

            if (!zipArchive.FileExists(archiveFilePath))
            {
                stream = null;
                return false;
            }

            stream = new SmallBlockMemoryStream();

            try
            {
                zipArchive.ExtractFileAsync(archiveFilePath, stream, null).Wait();
                stream.Position = 0;
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, null, Array.Empty<object>());
                stream.Dispose();
                stream = null;
                return false;
            }
        }

        /// <summary>
        /// Replaces any same-named entry in an archive the caller must close. The source is flushed
        /// so buffered writes reach it, then rewound so all its content is added.
        /// </summary>
        public static void AddFile(ZipArchive archive, Stream sourceFileStream, string archiveFilePath)
        {
            if (archive.FileExists(archiveFilePath))
            {
                archive.DeleteFile(archiveFilePath);
            }

            sourceFileStream.Flush();
            sourceFileStream.Position = 0;

            archive.AddFile(sourceFileStream, archiveFilePath);
        }

        /// <summary>
        /// A missing file gives false. A file shorter than four bytes leaves the rest of the buffer
        /// zero, so the signature cannot match.
        /// </summary>
        public static bool IsZipFile(string filename)
        {
            if (!File.Exists(filename))
            {
                return false;
            }

            using (var fileStream = new SafeFinalizerFileStream(filename, FileMode.Open, FileAccess.Read))
            {
                fileStream.Seek(0, SeekOrigin.Begin);
                var returnValue = false;

                try
                {
                    var data = new byte[4];
                    fileStream.Read(data, 0, 4);

                    if (IsPkZipCompressedData(data))
                    {
                        returnValue = true;
                    }
                }
                finally
                {
                    fileStream.Seek(0, SeekOrigin.Begin);
                }

                return returnValue;
            }
        }

        private static bool IsPkZipCompressedData(byte[] data)
        {
            return BitConverter.ToInt32(data, 0) == ZIP_LEAD_BYTES;
        }

        /// <summary>
        /// Uses the same password and AES-256 setting that CreateArchive writes; the caller must
        /// close the returned archive.
        /// </summary>
        private static ZipArchive GetZipArchive(string archivePath, string password)
        {
            var zip = new ZipArchive(archivePath, ArchiveOpenMode.Open, ArchiveAccessMode.Read)
                          {
                              Password = password,
                              EncryptionAlgorithm = EncryptionAlgorithm.Aes256
                          };

            return zip;
        }
    }
}
