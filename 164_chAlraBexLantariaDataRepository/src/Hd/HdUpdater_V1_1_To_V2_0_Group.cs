/*
 * Migrates a repository from version 1.1 to 2.0 by rewriting every archived file whose name has
 * the form GrM_<integer>_…, keeping any extension. For each such file, Update turns the integer in
 * the name into a GUID built from the repository's configuration name. It wraps the file's
 * top-level measurement element in a new document that has a content header, and rewrites the item
 * attributes inside it. It then writes the result under the new name and removes the old file. The
 * repository version is set to ToVersion only after the loop, and progress is reported as step 1
 * of 2 before the work and 2 of 2 after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using System.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class HdUpdater_V1_1_To_V2_0_Group : IHdDataRepositoryUpdater
{
    /// <summary>
    /// Raised exactly twice per successful Update call, with (1, 2) before any file is touched and
    /// (2, 2) after the version is stored.
    /// </summary>
    public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

    public Version FromVersion { get; } = new Version(1, 1);
    
    public Version ToVersion { get; } = new Version(2, 0);
    
    public DataRepositoryContentIdentifier ContentIdentifier { get; } = HdConstants.StructrualUpdaterContentIdentifier;
    
    /// <summary>
    /// Each entry pairs a content identifier with a version. Most require 2.0, and some require
    /// 3.0, 4.0 or 6.0.
    /// </summary>
    public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = [
        new HdDataRepositoryUpdaterPrerequisite(HdCartesianPairAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(HdFrequencyLineAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(HdOrbitAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(HdPhasorAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(HdScalarAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(HdaSpectrumAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(HdaVectorAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(HdWaveformAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("B14B10B3-C1E3-4194-BEB9-C3DAD0220E02"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("23D7BF97-17AB-4692-BADF-B4E7D8C84B18"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("2FC42604-C2B3-4B51-958B-D5291CAEDC1F"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("0D3A0234-10F1-412F-8CD8-770DCF465D7B"), new Version(3, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("6389B832-FC9A-464E-99A4-B53F936FF80A"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("34fc933a-d6f5-450e-b069-3f713aabc80c"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("cb0954d8-28ba-424d-88ee-d88e6582c035"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("aa4e4bf0-2cf4-4b4c-a485-ca3d2fdd5c40"), new Version(3, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("8c16a321-1ed7-4d42-9298-d1c670e51de3"), new Version(6, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("a7c0719b-39bd-4fb9-903f-79f0704d7620"), new Version(3, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("d53e3188-ca66-4f27-be07-b4cdd08fdcc3"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("171d6521-b316-4d23-97a0-3e9f36508f18"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("96e40025-52c2-4bbe-856f-9f4ed55c6c18"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("ffee8992-47e2-449b-abed-8c654f2d4384"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("bda1b3ae-a7db-49be-b2d3-d2402b1a5a74"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("13e48eea-f640-4aed-a810-8ed0248777cb"), new Version(4, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("a9c97c58-41bc-4b09-85d7-24b05520814c"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("daa2a869-02c7-4a05-a833-9641cbc6b674"), new Version(4, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("7fdb8d35-98f2-434d-86a4-61e8bfd6d411"), new Version(3, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("6b0f3218-b73c-4f51-b651-79bff7393375"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("dc5c8b8d-3ed4-4583-84c1-64f7cd13d69b"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("9d12d2bd-5c21-422f-a959-6730d5f80b9e"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("5da4ed90-d409-4749-93f4-393386fe3e19"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("e62823a8-bfc3-41d5-8d04-93810c4e4076"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("71fa1a5f-92b0-4138-91dc-828aaeadf02b"), new Version(3, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("8D4D7E67-E794-46D1-BDDC-173CB81A8B3F"), new Version(6, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("96AF53E2-D118-4A46-BE69-3E0619626F13"), new Version(3, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("B834C5F8-C4DC-4EFF-BC99-67CA7322B4FD"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("fe93d49e-0293-45df-8315-551af82dac8e"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("4f882b97-f33a-478f-9ab2-a671f5abf79b"), new Version(3, 0)),
        new HdDataRepositoryUpdaterPrerequisite(new Guid("e30ebb01-27f6-4dbd-a0b8-9f1a35dd8f4f"), new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(HdAlarmEventsFileV2Definition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(global::HdSystemEventsFile.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(global::HdUserEventsFile.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
        new HdDataRepositoryUpdaterPrerequisite(HdStatesFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
    ];

    public bool Update(IHdDataRepository dataRepository)
    {
        UpdateProgressChanged?.Invoke(this, new(1, 2));
        // Read once and passed unchanged to every ConvertToGuid call below, both for file names
        // and for item MeasurementId values.
        var configurationName = StructuralUpdaterV10ToV20Helper.GetConfigurationName(dataRepository);
            
        // The archive listing is filtered again below, so only names that split into "GrM"
        // followed by an integer are migrated; other returned files are left untouched and are not
        // removed.
        foreach (var filePath in dataRepository.FilesArchive.GetFilesList("GrM", false))
        {
            // GetDirectoryName yields null for a path without a directory part; the empty fallback
            // makes the new path start with a backslash.
            var directoryPath = Path.GetDirectoryName(filePath) ?? string.Empty;
            var fileName = Path.GetFileName(filePath) ?? throw new InvalidOperationException("Invalid file path.");
            // Example: "data\GrM_12_a.xml" splits its base name into ["GrM", "12", "a"], giving id
            // 12. "GrM.xml" has one part and "GrM_x.xml" has a non-integer second part, so both
            // are skipped.
            var split = Path.GetFileNameWithoutExtension(fileName).Split('_');
            if (split.Length > 1 && split[0] == "GrM" && int.TryParse(split[1], out var id))
            {
                var guid = IntegerToGuidHelper.ConvertToGuid(configurationName, id);
                split[1] = guid.ToString();
                // Continuing the example, this yields "data\GrM_<guid>_a.xml". Only the second
                // segment changes, and the original extension is appended again.
                var newFilePath = $"{directoryPath}\\{string.Join("_", split)}{Path.GetExtension(fileName)}";

                dataRepository.FilesArchive.TryOpenFile(newFilePath, out var outStream, out var mode, false, FileArchiveStreamMode.MemoryStream, -1L);
                dataRepository.FilesArchive.TryOpenFile(filePath, out var inStream, out _, true, FileArchiveStreamMode.MemoryStream, -1L);
                using (outStream)
                {
                    using (inStream)
                    {
                        using (var readStream = new StreamReader(inStream))
                        {
                            using (var writeStream = new StreamWriter(outStream))
                            {
                                var xmlDocument = new XmlDocument();
                                xmlDocument.Load(readStream);
                                // Only this one top-level element is carried into the new
                                // document, so any other root content of the source file is not
                                // copied.
                                var measurementNode = xmlDocument.SelectSingleNode("/GrM862");
                                    
                                // A fresh document is built instead of editing the loaded one. The
                                // loaded document is only read, and the header must sit above the
                                // imported element under a new root.
                                var newXmlDocument = new XmlDocument();
                                    
                                newXmlDocument.AppendChild(newXmlDocument.CreateXmlDeclaration("1.0", "utf-8", null));
    
                                XmlNode root = newXmlDocument.CreateElement(TaggedItemFactory.ContentRootName);
                                newXmlDocument.AppendChild(root);
                                
                                XmlNode contentHeader = newXmlDocument.CreateElement(TaggedItemFactory.ContentHeaderName);
                                root.AppendChild(contentHeader);
    
                                // The header's data repository tag records the content identifier
                                // and version of the rewritten file. The major version comes from
                                // ToVersion, giving "2".
                                XmlNode dataRepositoryTag = newXmlDocument.CreateElement(Persistance.Engine.Xml.DataRepository.DataRepositoryTag.TagName);
                                contentHeader.AppendChild(dataRepositoryTag);
                                    
                                XmlAttribute attribute = newXmlDocument.CreateAttribute(Persistance.Engine.Xml.DataRepository.DataRepositoryTag.TagIdentifier);
                                attribute.Value = HdConstants.ContentIdentifier;
                                dataRepositoryTag.Attributes.Append(attribute);
                                    
                                attribute = newXmlDocument.CreateAttribute(Persistance.Engine.Xml.DataRepository.DataRepositoryTag.MajorVersionTag);
                                attribute.Value = ToVersion.Major.ToString();
                                dataRepositoryTag.Attributes.Append(attribute);
                                    
                                attribute = newXmlDocument.CreateAttribute(Persistance.Engine.Xml.DataRepository.DataRepositoryTag.MinorVersionTag);
                                attribute.Value = "1.0";
                                dataRepositoryTag.Attributes.Append(attribute);
    
                                // ImportNode with deep set to true copies the whole subtree into
                                // the new document, so the edits below change only the copy and
                                // never the loaded source document.
                                var measurementNodeImported = newXmlDocument.ImportNode(measurementNode, true);
                                root.AppendChild(measurementNodeImported);
                                    
                                // Runs after the import so that it finds every item element at any
                                // depth of the copied measurement content.
                                var itemNodes = newXmlDocument.SelectNodes("//item");
                                foreach (XmlNode itemNode in itemNodes)
                                {
                                    // The Attributes indexer returns null when an item has no such
                                    // attribute. Values that are not integers are left as they
                                    // are; integer ids go through the same conversion as file
                                    // names, with the same configuration name.
                                    var attributeItem = itemNode.Attributes["MeasurementId"];
                                    if (attributeItem != null && int.TryParse(attributeItem.Value, out var itemId))
                                    {
                                        attributeItem.Value = IntegerToGuidHelper.ConvertToGuid(configurationName, itemId).ToString();    
                                    }
                                    
                                    // Every State attribute that is present is replaced by one
                                    // fixed value, whatever its previous content was.
                                    attributeItem = itemNode.Attributes["State"];
                                    if (attributeItem != null)
                                    {
                                        attributeItem.Value = "998D4C75-0F29-4BCD-A046-BF397755AD20";
                                    }
                                }
                                
                                // Called after all attribute rewrites and before saving, so it
                                // acts on the final content that is written out.
                                Persistance.Engine.Xml.StructureUpdaterManager.ResetHash(newXmlDocument, $"///GrM");
                                
                                // The XmlWriter wraps a StreamWriter, so the declaration's
                                // encoding comes from that StreamWriter, which defaults to UTF-8.
                                var settings = new XmlWriterSettings()
                                {
                                    OmitXmlDeclaration = false,
                                    Encoding = System.Text.Encoding.UTF8,
                                    Indent = true
                                };
                                    
                                // Disposing the XmlWriter flushes into writeStream. The enclosing
                                // usings then flush the StreamWriter into outStream, so the
                                // nesting order is needed for the new file to receive its full
                                // content.
                                using (var xmlTextWriter = XmlWriter.Create(writeStream, settings))
                                {
                                    newXmlDocument.Save(xmlTextWriter);
                                }
                            }
                        }
                    }
                }
            
                // Runs only after every stream for this file is disposed, so the new file is
                // complete before its source is deleted. Files that did not match the name pattern
                // stay in the archive.
                dataRepository.FilesArchive.RemoveFile(filePath);            
            }
        }
        // Set even when no file matched. Any exception thrown in the loop skips this line, so the
        // version is not advanced after a failed migration.
        dataRepository.DataRepositoryVersion = ToVersion;
        
        UpdateProgressChanged?.Invoke(this, new(2, 2));
        // Returns true on every path that does not throw.
        return true;
    }
}
