/*
 * Sets the schema attribute of each configuration XML file in the repository archive to the active
 * configuration name, then raises the repository version to 1.1. Only files whose names match
 * CONFIG_FILE_PATTERN are handled, in sorted order, and a file the archive cannot open is skipped.
 * For each file the XML is loaded, edited, given a reset hash and written back over the same
 * stream. Progress is reported as step 1 of 2 before any file is touched and as step 2 of 2 after
 * the version is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
    internal partial class GenericHdRepositoryUpdaterForConfigFilesSchemaUpdateV1ToV2 : IHdDataRepositoryUpdater
    {
        /// <summary>
        /// Total number of step additions to the progress bar
        /// </summary>
        private const int TOTAL_NUMBER_OF_STEPS = 2;
        /// <summary>
        /// Matches names made of Config_, a name, _rev_ and a revision number, then an eight-digit
        /// date, a six-digit time and three-digit milliseconds. The named groups are never read
        /// here; only the match itself is used.
        /// </summary>
        private const string CONFIG_FILE_PATTERN = @"Config_(?<Name>.+)_rev_(?<Rev>\d+)_(?<Date>[0-9]{8})_(?<Time>[0-9]{6})_(?<Ms>[0-9]{3}).xml";

        public DataRepositoryContentIdentifier ContentIdentifier { get; } = HdConstants.StructrualUpdaterContentIdentifier;

        public Version FromVersion { get; } = new Version(1, 0);

        public Version ToVersion { get; } = new Version(1, 1);

        public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = new List<HdDataRepositoryUpdaterPrerequisite>();

        public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

        public bool Update(IHdDataRepository dataRepository)
        {
            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(1, TOTAL_NUMBER_OF_STEPS));
            
            string activeConfigName = StructuralUpdaterV10ToV20Helper.GetConfigurationName(dataRepository);
            
            var regex = new Regex(CONFIG_FILE_PATTERN);
            // The wildcard listing is filtered again with the regex, so a Config file without the
            // revision and timestamp parts is not changed.
            var fileList = dataRepository.FilesArchive.GetFilesList("Config*.xml", false)
            .Where(f => regex.IsMatch(f))
            .ToList();
            fileList.Sort();

            foreach (var file in fileList)
            {
                FileArchiveStreamMode mode;
                if (!dataRepository.FilesArchive.TryOpenFile(file, out var fs, out mode, false, FileArchiveStreamMode.SafeFinalizerFileStream)) continue;
                
                var doc = new XmlDocument();

                using (fs)
                using (var reader = new StreamReader(fs, System.Text.Encoding.UTF8))
                using (var writer = new StreamWriter(fs, System.Text.Encoding.UTF8))
                {
                    doc.Load(reader);

                    var schemaNodeInTimemark = doc.SelectSingleNode(CYDARAPersistence.XML_PERSISTENCE_ELEMENT_CONFIGURATION);
                    // If the configuration element or this attribute is missing, the null lookup
                    // throws, and the whole update stops with the remaining files unchanged.
                    schemaNodeInTimemark.Attributes[HD_ATTR_SCHEMA].Value = activeConfigName;

                    // ResetHash runs after the attribute edit and before the save, so its result
                    // is part of what gets written.
                    StructureUpdaterManager.ResetHash(doc, CYDARAPersistence.XML_PERSISTENCE_ATTRIBUTE_HASH);

                    // Loading moved the stream to its end. Rewinding and truncating makes the save
                    // replace the old bytes, so no stale tail remains when the new XML is shorter.
                    fs.Position = 0;
                    fs.SetLength(0);

                    var xmlWriterSettings = new XmlWriterSettings
                    {
                        OmitXmlDeclaration = false,
                        Encoding = System.Text.Encoding.UTF8,
                        Indent = true
                    };
                    using (var xmlWriter = XmlWriter.Create(writer, xmlWriterSettings))
                    {
                        doc.Save(xmlWriter);
                    }
                }
            }
            // The version is raised even when no file matched or some files could not be opened.
            dataRepository.DataRepositoryVersion = ToVersion;
            UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(TOTAL_NUMBER_OF_STEPS, TOTAL_NUMBER_OF_STEPS));
            return true;
        }
    }
}
