/*
 * Migrates HD repository archive files from version 1.1 to 2.0 by rewriting each matching legacy
 * XML file under a new name and in a new layout. Update walks the archive list, turns the integer
 * serial embedded in each file name into a Guid, and builds a fresh document: a header element
 * with version attributes, followed by a deep copy of the legacy data node. Integer id attributes
 * inside that copy are mapped to Guids with the same helper and inputs, so file names and ids stay
 * consistent. The source file is removed once its replacement is written, and the repository
 * version is raised only after the whole loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using ch.AlraBex.Lantaria.Configuration;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd.StructuralUpdaters;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	/// <summary>
	/// Updater from FromVersion to ToVersion for the ContentIdentifier below, gated by the
	/// Prerequisites list.
	/// </summary>
	class StructuralUpdaterV11ToV20 : IHdDataRepositoryUpdater
	{
		public StructuralUpdaterV11ToV20()
		{

		}
		#region IHdDataRepositoryUpdater Members

		/// <summary>
		/// Raised twice per Update call, as step 1 of 2 before any work and step 2 of 2 after the
		/// version is set.
		/// </summary>
		public event EventHandler<IHdDataRepositoryUpdater, UpdateProgressChangedEventArgs> UpdateProgressChanged;

		public bool Update(IHdDataRepository dataRepository)
		{
		    UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(1, 2));
			// Read once and reused for every ConvertToGuid call below, so all serials in one run
			// map against the same value.
			var sequenceProviderContent = StructuralUpdaterV10ToV20Helper.GetConfigurationName(dataRepository);

		    // The string passed as the filter here is also the one the first name segment must
		    // equal at the check below.
		    foreach (var filename in dataRepository.FilesArchive.GetFilesList(global::StringTable.Get(37311), false))
		    {
		        // Falls back to an empty string so the destination path concatenation still works
		        // when no directory part is returned.
		        var folderPath = Path.GetDirectoryName(filename) ?? string.Empty;
		        var legacySourceFilename = Path.GetFileName(filename) ?? throw new InvalidOperationException(global::StringTable.Get(37294));
		        // The name without extension is split on underscores; a name like "<prefix>_42_b"
		        // gives ["<prefix>", "42", "b"].
		        var legacySourceFilenameSplit = Path.GetFileNameWithoutExtension(legacySourceFilename).Split('_');

		        // Files are skipped unless there are at least two segments, the first equals the
		        // filter string, and the second parses as an int; skipped files are neither
		        // rewritten nor removed.
		        if (legacySourceFilenameSplit.Length <= 1 || legacySourceFilenameSplit[0] != global::StringTable.Get(37311) ||
		            !int.TryParse(legacySourceFilenameSplit[1], out var sensorSerialNumber))
		            continue;

		        var sensorGuid = IntegerToGuidHelper.ConvertToGuid(sequenceProviderContent, sensorSerialNumber);
		        // For the example, segment 1 changes from "42" to the Guid text, and the other
		        // segments are kept as they are.
		        legacySourceFilenameSplit[1] = sensorGuid.ToString();

		        // The destination is the source folder, a separator, the segments rejoined, and
		        // the original extension, so only the serial part of the name changes.
		        var destinationFilename = folderPath + global::StringTable.Get(37203) +
		                                  string.Join(global::StringTable.Get(37205), legacySourceFilenameSplit) +
		                                  Path.GetExtension(legacySourceFilename);
		        // Both files are opened as memory streams; the destination and source are opened
		        // with opposite values of the boolean flag.
		        dataRepository.FilesArchive.TryOpenFile(destinationFilename, out var destinationStream, false, FileArchiveStreamMode.MemoryStream);
		        dataRepository.FilesArchive.TryOpenFile(filename, out var sourceStream, true, FileArchiveStreamMode.MemoryStream);

		        // Disposal runs in reverse order, so the writer flushes into destinationStream
		        // before that stream is disposed.
		        using (destinationStream)
		        using (sourceStream)
		        using (var sr = new StreamReader(sourceStream))
		        using (var sw = new StreamWriter(destinationStream))
		        {
		            var legacyXmlContent = new System.Xml.XmlDocument();
		            legacyXmlContent.Load(sr);
		            // Only this single node of the legacy document is carried into the new one;
		            // everything else in the old file is dropped.
		            var dataNode = legacyXmlContent.SelectSingleNode(global::StringTable.Get(37207));

		            var xmlContent = new XmlDocument();
		            // The declaration node is added first so that it precedes the root element.
		            xmlContent.AppendChild(xmlContent.CreateXmlDeclaration(global::StringTable.Get(37238), global::StringTable.Get(37226), null));
		            var rootNode = xmlContent.CreateElement(global::StringTable.Get(37216));
		            xmlContent.AppendChild(rootNode);

		            // The header element is built before the legacy data is imported, so it
		            // becomes the root's first child and the imported node its second.
		            var xmlElement = xmlContent.CreateElement(global::StringTable.Get(37121));
		            rootNode.AppendChild(xmlElement);
		            var metaVersionXmlElement = xmlContent.CreateElement(global::StringTable.Get(37176));
		            xmlElement.AppendChild(metaVersionXmlElement);
		            var xmlAttribute = xmlContent.CreateAttribute(global::StringTable.Get(37168));
		            xmlAttribute.Value = global::StringTable.Get(37175);
		            metaVersionXmlElement.Attributes.Append(xmlAttribute);
		            xmlAttribute = xmlContent.CreateAttribute(global::StringTable.Get(37078));
		            xmlAttribute.Value = global::StringTable.Get(37059);
		            metaVersionXmlElement.Attributes.Append(xmlAttribute);
		            xmlAttribute = xmlContent.CreateAttribute(global::StringTable.Get(37094));
		            xmlAttribute.Value = global::StringTable.Get(37238);
		            metaVersionXmlElement.Attributes.Append(xmlAttribute);

		            // ImportNode with deep set to true copies the whole legacy subtree into
		            // xmlContent, which the root can then own.
		            var legacyXmlElement = xmlContent.ImportNode(dataNode, true);
		            rootNode.AppendChild(legacyXmlElement);

		            // The query runs on the new document after the import, so it matches nodes in
		            // the copied legacy subtree.
		            foreach (XmlNode sensorNode in xmlContent.SelectNodes(global::StringTable.Get(37022)))
		            {
		                var xmlAttributeId = sensorNode.Attributes[global::StringTable.Get(36945)];
		                // An id is rewritten only when the attribute exists and holds an integer,
		                // using the same mapping as the file name; an id that is already
		                // non-numeric is left alone.
		                if (xmlAttributeId != null && int.TryParse(xmlAttributeId.Value, out var serialNumber))
		                {
		                    xmlAttributeId.Value = IntegerToGuidHelper.ConvertToGuid(sequenceProviderContent, serialNumber).ToString();
		                }

		                // Unlike the id, the type attribute is overwritten whenever it is present,
		                // whatever its old value.
		                var xmlAttributeType = sensorNode.Attributes[global::StringTable.Get(36951)];
		                if (xmlAttributeType != null)
		                {
		                    xmlAttributeType.Value = global::StringTable.Get(36938);
		                }
		            }

                    // Called after every edit to xmlContent, so it works on the final document and
                    // not an intermediate state.
                    StructureUpdaterManager.ResetHash(xmlContent, global::StringTable.Get(36934));

		            // Keeps the declaration, writes UTF-8 and indents elements in the output.
		            var settings = new XmlWriterSettings
		            {
		                OmitXmlDeclaration = false,
		                Encoding = Encoding.UTF8,
		                Indent = true
		            };

		            // Disposing this writer flushes the document into sw, which in turn writes to
		            // the destination stream.
		            using (var writer = XmlWriter.Create(sw, settings))
		            {
		                xmlContent.Save(writer);
		            }
		        }

		        // Runs only after the using block has written and disposed both streams; if any
		        // step above throws, the source file stays in the archive.
		        dataRepository.FilesArchive.RemoveFile(filename);
            }


			// Set once after all files are handled, even when no file matched the filter.
			dataRepository.DataRepositoryVersion = ToVersion;

		    UpdateProgressChanged?.Invoke(this, new UpdateProgressChangedEventArgs(2, 2));

		    // There is no false path; failures surface as exceptions thrown from the loop.
		    return true;
		}

		public Version FromVersion { get; } = new Version(1, 1);

		public Version ToVersion { get; } = new Version(2, 0);

		public DataRepositoryContentIdentifier ContentIdentifier { get; } = HdConstants.StructrualUpdaterContentIdentifier;

		/// <summary>
		/// Each entry pairs a content identifier with a version; most require 2.0, a few ask for
		/// 3.0, 4.0 or 6.0. The Guid-based entries are parsed when an instance is constructed, so a
		/// malformed Guid string throws a FormatException at that point.
		/// </summary>
		public List<HdDataRepositoryUpdaterPrerequisite> Prerequisites { get; } = new List<HdDataRepositoryUpdaterPrerequisite>()
		{

			new HdDataRepositoryUpdaterPrerequisite(HdCartesianPairAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(HdFrequencyLineAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(HdOrbitAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(HdPhasorAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(HdScalarAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(HdaSpectrumAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(HdaVectorAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(HdWaveformAnalysisParametersFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(36991)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(36882)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(36905)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37836)), new Version(3, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37859)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37766)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37725)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37744)), new Version(3, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37655)), new Version(6, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37674)), new Version(3, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37569)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37604)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37563)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37470)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37493)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37384)), new Version(4, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(37423)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(40386)), new Version(4, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(40345)), new Version(3, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(40380)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(40275)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(40310)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(40205)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(40224)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(40135)), new Version(3, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(40090)), new Version(6, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(40113)), new Version(3, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(40020)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(40043)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(39950)), new Version(3, 0)),
			new HdDataRepositoryUpdaterPrerequisite(new Guid(global::StringTable.Get(39973)), new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(HdAlarmEventsFileV2Definition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(global::HdSystemEventsFile.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(global::HdUserEventsFile.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
			new HdDataRepositoryUpdaterPrerequisite(HdStatesFileDefinition.FileDefinition.FileContentIdentifier.Identifier, new Version(2, 0)),
		};

		#endregion

	}
}
