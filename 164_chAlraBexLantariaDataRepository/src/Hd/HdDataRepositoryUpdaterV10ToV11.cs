using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    /// <summary>
    ///     <para>
    ///     "Configuration name" attribute of each configuration file is populated with its parent directory name
    ///     using inner regular expression
    ///     </para>
    /// </summary>
    [HdDataRepositoryUpdater(HdStructuralUpdaterConstants.V1_0VersionString, HdStructuralUpdaterConstants.V1_1VersionString)]
    internal class HdDataRepositoryUpdaterV10ToV11 : IHdDataRepositoryUpdater
    {
        #region Properties

        #region Implementation of IHdStructralDataRepositoryUpdater

        public Version FromVersion
        {
            get;
        } = new Version(1, 0);

        public Version ToVersion
        {
            get;
        } = new Version(1, 1);

        public DataRepositoryContentIdentifier ContentIdentifier
        {
            get;
        } = HdConstants.StructrualUpdaterContentIdentifier;

        public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites
        {
            get;
        } = new List<HdDataRepositoryUpdaterPrerequisite>();

        #endregion

        #endregion

        #region Implementation of IHdStructralDataRepositoryUpdater

        /// <summary> Modifies the specified repository. The repository is separated in several part.</summary>
        /// <param name="dataRepository"> The repository that must be updated.</param>
        /// <returns> True, if update was successful, false otherwise.</returns>
        public bool Update(IHdDataRepository dataRepository)
        {
            // Progress is reported as step 1 of 2 before any file is touched. Step 2 is reported
            // only after the version has been raised.
            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(1, 2));

            // Local variables
            string configurationName = StructuralUpdaterV10ToV20Helper.GetConfigurationName(dataRepository);

            // Looking for all the files containing the configuration file
            const string pattern = @"configurationname[\w]*\-.*\.xml";
            // The match is case sensitive and unanchored, so any file name that contains this
            // pattern is selected.
            Regex configRegex = new Regex(pattern);

            List<string> configFiles =
                dataRepository
                    .FilesArchive.GetFilesList("Config", false)
                    .Where(f => configRegex.IsMatch(f))
                    .ToList();
            // Files are sorted so they are updated in a repeatable order.
            configFiles.Sort();

            foreach (string configFile in configFiles)
            {
                // Files that fail to open are skipped without being reported, and the version is
                // still raised to 1.1 afterwards.
                if (dataRepository.FilesArchive.TryOpenFile(configFile, out Stream fileStream, false, FileArchiveStreamMode.SafeFinalizerFileStream, -1))
                {
                    XmlDocument document = new XmlDocument();

                    using (fileStream)
                    {
                        using (StreamReader reader = new StreamReader(fileStream, Encoding.UTF8))
                        using (StreamWriter streamWriter = new StreamWriter(fileStream, Encoding.UTF8))
                        {
                            // Load the document and update the value of the metadata sub item
                            document.Load(reader);
                            // Throws if the document has no /lantariaFileContent/data node or no
                            // ConfigurationName attribute, and that stops the whole update. Every
                            // matched file gets the same configuration name.
                            document.SelectSingleNode("/lantariaFileContent/data").Attributes["ConfigurationName"].Value = configurationName;
                            // The hash is reset after the attribute changes, so the stored hash
                            // matches the new content.
                            StructureUpdaterManager.ResetHash(document, "Written in Structural Updater 1.0 to 1.1.\r\n Config.xml makersNotes changed with configuration name !");

                            // Set the stream to zero
                            fileStream.Position = 0;
                            // The stream is truncated before writing, so a shorter new document
                            // leaves no old bytes behind. The reader must be finished with the
                            // stream before this point.
                            fileStream.SetLength(0);

                            // Write the new file to xml
                            XmlWriterSettings settings = new XmlWriterSettings
                            {
                                OmitXmlDeclaration = false,
                                Encoding = Encoding.UTF8,
                                Indent = true
                            };
                            // Disposing the XmlWriter flushes it into the StreamWriter, which is
                            // flushed when its using block ends, before the file stream is closed.
                            using (XmlWriter writer = XmlWriter.Create(streamWriter, settings))
                            {
                                document.Save(writer);
                            }
                        }
                    }
                }
            }

            // The repository version is raised only once all files have been handled. A Load or
            // XPath exception skips this step.
            dataRepository.DataRepositoryVersion = ToVersion;

            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(2, 2));

            return true;
        }

        #endregion

        #region Events

        #region Implementation of IHdStructralDataRepositoryUpdater

        /// <summary> Occurs when the progress of the update changed.</summary>
        public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

        #endregion

        #endregion
    }
}
