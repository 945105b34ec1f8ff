/*
 * Maintains HDA archive files from the command line; with no arguments it returns at once.
 * Otherwise it parses options, gathers either one file or every .hda file under a folder, and can
 * do two things to each file. It can write a configuration id into the archive's XML entries, or
 * it can run the repository updater. When both are asked for, the id is written first, so the
 * updater sees files that already carry the new id. Each rewritten XML entry is re-signed with a
 * Base64 SHA-256 hash and put back into the zip archive in place of the old entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.HdaMaintenance;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;
using ch.AlraBex.Lantaria.Initialization;
using Plossum.CommandLine;
using Rebex.IO;
using Rebex.IO.Compression;

internal class Program
{
    /// <summary>
    /// AssemblyInitialization.Enable runs before anything else, even before the no-argument check.
    /// </summary>
    private static void Main(string[] args)
    {
        AssemblyInitialization.Enable();
            if (!args.Any())
            {
                // Normal startup ===> do not do anything
                return;
            }
            var commandLineOptions = new CommandLineOptions();
            var parser = new CommandLineParser(commandLineOptions);

            // Need to do this, or parameters like "Blah*" will cause problem - the asterisk is a forbidden char in parameters
            var arguments = args.MergeArgs();
            parser.Parse(arguments, false);

            // On any parse error the tool prints its title and each error, then exits without
            // opening a file.
            if (parser.HasErrors)
            {
                Console.WriteLine(@"HDA input files maintenance utility");
                parser.Errors.ForEach(e => Console.WriteLine(e.Message));
                return;
            }

            ProcessCommands(commandLineOptions);
    }

        /// <summary>
        /// The two steps are independent. The id step runs only for a non-empty ConfigurationId,
        /// and the update step runs only when Update is set; with neither, files are listed and
        /// nothing else happens.
        /// </summary>
        private static void ProcessCommands(CommandLineOptions commandLineOptions)
        {
            var hdaFiles = GetFiles(commandLineOptions);

            // An empty set means neither input option was given, or the folder could not be read.
            if (!hdaFiles.Any())
            {
                Console.WriteLine(@"No input HDA files specified for processing - nothing to do. Exiting now.");
                return;
            }

            if (!string.IsNullOrEmpty(commandLineOptions.ConfigurationId))
            {
                // Set the configuration id in each file
                SetConfigurationName(hdaFiles, commandLineOptions.ConfigurationId);
            }

            if (commandLineOptions.Update)
            {
                // Upade the repository (current MBR files)
                UpdateRepositories(hdaFiles);
            }
        }

        /// <summary>
        /// Header and footer bracket each command's console output so the steps of one run stay
        /// apart.
        /// </summary>
        private static void WriteCommandHeader(string commandTitle)
        {
            Console.WriteLine(@"-------------------------------------------------------------");
            Console.WriteLine(commandTitle);
        }

        private static void WriteCommandFooter()
        {
            Console.WriteLine();
            Console.WriteLine(@"Command processing done.");
            Console.WriteLine(@"-------------------------------------------------------------");
            Console.WriteLine();
        }

        /// <summary>
        /// Each file is opened as a repository and disposed at the end of its iteration. Exceptions
        /// are not caught here, unlike in the id step, so one failing file ends the run for the
        /// files after it.
        /// </summary>
        private static void UpdateRepositories(IEnumerable<string> files)
        {
            WriteCommandHeader(@"Update repository");

            foreach (var inputFile in files)
            {
                using (var hdaRepository = HdaDataRepository.GetHdaDataRepository(new HdaDataRepositoryIdentifier(inputFile), new DataRepositoryOptions()))
                {
                    Console.WriteLine();
                    Console.WriteLine(@"... processing file: " + inputFile + @" ...");

                bool isOldRepository;
                IEnumerable<IDataRepositoryUpdaterDescriptor> availableUpdaterDescriptors;
                // When no update is required, isOldRepository tells a file too old to update apart
                // from one that is already current. Wait blocks until the background updater ends,
                // so the repository is not disposed while it still runs.
                if (hdaRepository.IsUpdateRequired(out availableUpdaterDescriptors, out isOldRepository))
                    {
                        // We need to update....do that !
                        hdaRepository.GetBackgroundWorkerUpdater().RunAsync().Wait();
                        Console.WriteLine(@"...done");
                    }
                    else
                    {
                        if (isOldRepository)
                        {
                            Console.WriteLine(@"... HDA version is older than supported. No file update is supported.");
                        }
                        else
                        {
                            Console.WriteLine(@"... no update needed for this file");
                        }
                    }
                }
            }

            WriteCommandFooter();
        }

        /// <summary>
        /// The single-file option wins: when both options are set, the folder is ignored. The
        /// HashSet drops repeated paths, so a file is processed once.
        /// </summary>
        private static IEnumerable<string> GetFiles(CommandLineOptions commandLineOptions)
        {
            var hdaFiles = new HashSet<string>(); // Anti duplicates
            WriteCommandHeader(@"Input files");
            if (!string.IsNullOrEmpty(commandLineOptions.InputHdaFile))
            {
                Console.WriteLine(@"Single file: '{0}'", commandLineOptions.InputHdaFile);
                // Only the single file is made absolute. Folder results keep the form
                // Directory.GetFiles returns, which is relative when the folder was given as
                // relative.
                hdaFiles.Add(Path.GetFullPath(commandLineOptions.InputHdaFile));
            }
            else if (!string.IsNullOrEmpty(commandLineOptions.InputFolder))
            {
                Console.WriteLine(@"Multiple folder: '{0}'", commandLineOptions.InputFolder);

                try
                {
                    // Every .hda file in the folder and all of its subfolders is included.
                    foreach (var file in Directory.GetFiles(commandLineOptions.InputFolder, @"*.hda", SearchOption.AllDirectories))
                    {
                        Console.WriteLine(@" + '{0}'", file);
                        hdaFiles.Add(file);
                    }
                }
                catch (Exception ex)
                {
                    // Directory.GetFiles builds its whole array before the loop starts, so a
                    // failure here keeps no files from the folder. The caller then finds an empty
                    // set.
                    Console.WriteLine(@"Cannot access directory '{0}': {1}.", commandLineOptions.InputFolder, ex.Message);
                }
            }
            WriteCommandFooter();

            return hdaFiles;
        }

        /// <summary>
        /// Each file is handled on its own. SetConfigurationId catches its own exceptions, so one
        /// bad file prints a message and the loop goes on to the next.
        /// </summary>
        private static void SetConfigurationName(IEnumerable<string> files, string configurationName)
        {
            WriteCommandHeader(@"Set configuration name into xml files: " + configurationName);

            foreach (var inputFile in files)
            {
                Console.WriteLine();
                Console.WriteLine(@"... setting configuration name: " + configurationName + @" into file: " + inputFile + @" ...");

                SetConfigurationId(inputFile, configurationName);
            }

            WriteCommandFooter();
        }
        /// <summary>
        /// The version is the first line of the HdaGeneralInformations.txt entry. Without that
        /// entry it is 1.0. If the first line is missing or not a version, the method prints a
        /// message and returns null, which the caller takes as abort. For example, "2.0" gives
        /// Version 2.0, and "abc" gives null.
        /// </summary>
        private static Version GetRepositoryVersion(ZipArchive archive)
        {
            const string HdaInformationFile = @"HdaGeneralInformations.txt";
            var hdaInformationFile = archive.GetItem(HdaInformationFile);
            if (hdaInformationFile == null)
            {
                // Old files might not include that file, switch to 1.0
                return new Version(1, 0);
            }

            using (var mbrInformationStream = new Aethon.IO.SmallBlockMemoryStream())
            {
                hdaInformationFile.ExtractToStream(mbrInformationStream);
                mbrInformationStream.Flush();
                // Rewinding is needed because extraction leaves the position at the end, and the
                // reader would otherwise see no text.
                mbrInformationStream.Position = 0;
                using (TextReader textReader = new StreamReader(mbrInformationStream))
                {
                    var versionString = textReader.ReadLine();
                    Version version;
                    if (versionString == null || !Version.TryParse(versionString, out version))
                    {
                            Console.WriteLine(@"... unknown HDA version found, aborting HDA configuration name set");
                        return null;
                    }

                    return version;
                }
            }
        }
        
        /// <summary>
        /// Opens the archive for writing and sets compression level 0 for entries that are written
        /// back. Any exception, from opening the zip to a missing XML node, is printed by the catch
        /// below. The early returns leave before archive.Save and before the completion message.
        /// </summary>
        private static void SetConfigurationId(string file, string configurationName)
        {
            try
            {
                using (var archive = new ZipArchive(Path.GetFullPath(file), ArchiveOpenMode.Open, ArchiveAccessMode.Write))
                {
                    archive.CompressionLevel = 0;

                    var version = GetRepositoryVersion(archive);
                    if (version == null)
                    {
                        return;
                    }

                    // Only versions below 2.1 are changed. For example, 1.0 (no text entry) and
                    // 2.0 go on, while 2.1 and 3.0 are refused.
                    if (version >= new Version(2, 1))
                    {
                        Console.WriteLine(@"... file DSA version is 2.1 or higher, cannot modify ConfigurationId");
                        return;
                    }

                    const string hdaHash = @"HdaHash";

                    // Update 'config' nodes with correct configurationId attrubute
                    var hdaConfigurations = archive.GetItems(hdaHash, TraversalMode.MatchFilesShallow); // Not recursive

                    // For each entry matched by the name HdaHash at the archive's top level, the
                    // id is set and the entry is re-signed. The return below leaves the whole
                    // method, not just this entry.
                    foreach (var hdaConfigurationFile in hdaConfigurations)
                    {
                        var xml = OpenXmlFile(hdaConfigurationFile);

                        var versionNode = xml.SelectSingleNode(@"ObjectConfiguration/Version");
                        if (versionNode?.Attributes == null)
                        {
                            // Old DSA, nothing to do.
                            Console.WriteLine(@"... file DSA version does not have any attribute in the root node, cannot modify ConfigurationId");
                            return;
                        }

                        // The id is set before signing so that the new hash covers it. If the
                        // Version element has no ConfigurationId attribute, the indexer yields
                        // null and the assignment throws into the outer catch.
                        versionNode.Attributes[@"ConfigurationId"].Value = configurationName;

                        var configRootNode = xml.SelectSingleNode(@"ObjectConfiguration");
                        // The Signature element is looked up without a null check. A document
                        // without it throws here, and the outer catch reports it.
                        var signatureAttribute = xml.SelectSingleNode(@"ObjectConfiguration/Signature").Attributes["SHA256"];
                        SaveXmlFile(configRootNode, signatureAttribute, hdaConfigurationFile, xml, archive);
                    }

                    // Update 'HdaGeneralInformations' root node (new v2.0 node)
                    const string hdaGeneralInfo = @"HdaGeneralInformations.xml";
                    // A missing entry is only reported. The HdaHash changes still get saved below.
                    var hdaGeneralInfoFile = archive.GetItem(hdaGeneralInfo);
                    if (hdaGeneralInfoFile != null)
                    {
                        var xml = OpenXmlFile(hdaGeneralInfoFile);

                        var informationRootNode = xml.SelectSingleNode(@"HdaGeneralInformations");
                        if (informationRootNode != null)
                        {
                            // Update HDAInfo/ConfigurationId attribute
                            var hdaInfoNode = xml.SelectSingleNode(@"HdaGeneralInformations/HdaInfo");
                            // A missing HdaInfo element is created with placeholder DeviceId and
                            // RestoreDateTime, together with the new ConfigurationId.
                            if (hdaInfoNode == null)
                            {
                                // Not there, insert it (can be a v1 file, that just has been updated)
                                hdaInfoNode = xml.CreateElement(@"HdaInfo");
                                informationRootNode.AppendChild(hdaInfoNode);

                                var deviceIdAttribute = xml.CreateAttribute(@"DeviceId");
                                deviceIdAttribute.Value = @"N/A";
                                hdaInfoNode.Attributes.Append(deviceIdAttribute);

                                var restoreDateAttribute = xml.CreateAttribute(@"RestoreDateTime");
                                restoreDateAttribute.Value = @"1970-01-01 00:00:00.000"; // Will be set next time HDA opens for processing
                                hdaInfoNode.Attributes.Append(restoreDateAttribute);

                                var configurationIdAttribute = xml.CreateAttribute(@"ConfigurationId");
                                configurationIdAttribute.Value = configurationName;
                                hdaInfoNode.Attributes.Append(configurationIdAttribute);
                            }
                            else
                            {
                                // An existing HdaInfo without a ConfigurationId attribute throws
                                // here, and the outer catch reports it.
                                hdaInfoNode.Attributes[@"ConfigurationId"].Value = configurationName;
                            }

                            var signatureAttribute = xml.SelectSingleNode(@"HdaGeneralInformations/Signature").Attributes["SHA256"];
                            SaveXmlFile(informationRootNode, signatureAttribute, hdaGeneralInfoFile, xml, archive);
                        }
                        else
                        {
                            Console.WriteLine(@"... file seems to be corrupted for HDA version >= 2.0, aborting HDA configuration name set");
                        }
                    }
                    else
                    {
                        // Not a problem for older files, that are not 100% HDA compliant
                        Console.WriteLine(@"... file corruption potential: version >= 2.0 does not contain 'HdaGeneralInformations.xml'");
                    }

                    // Save writes back all the deletes and additions made by SaveXmlFile. It is
                    // reached only when no early return was taken.
                    archive.Save();
                }

                Console.WriteLine(@"... HDA configuration name update completed.");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Signing comes first because the Signature attribute is part of the document saved below.
        /// The path is read before Delete so that the replacement entry goes back under the same
        /// name.
        /// </summary>
        private static void SaveXmlFile(XmlNode configRootNode, XmlAttribute signatureAttribute, ZipItem zipItem, XmlDocument xml, ZipArchive archive)
        {
            SignXml(configRootNode, signatureAttribute);
            var path = zipItem.Path;
            zipItem.Delete();
            using (var zipStream = new Aethon.IO.SmallBlockMemoryStream())
            {
                // The last argument leaves zipStream open when the writer is disposed. Disposing
                // the writer flushes the XML into the stream, which is then rewound and handed to
                // AddFile.
                using (var writer = new StreamWriter(zipStream, Encoding.UTF8, 4096, true))
                {
                    xml.Save(writer);
                }
                zipStream.Position = 0;
                archive.AddFile(zipStream, path);
            }
        }

        /// <summary>
        /// Extracts the entry into memory, rewinds, and parses it as UTF-8. The returned document
        /// no longer depends on the stream, which is disposed here.
        /// </summary>
        private static XmlDocument OpenXmlFile(ZipItem zipItem)
        {
            var xml = new XmlDocument();
            using (var zipStream = new Aethon.IO.SmallBlockMemoryStream())
            {
                zipItem.ExtractToStream(zipStream);
                zipStream.Flush();
                zipStream.Position = 0;

                using (StreamReader reader = new StreamReader(zipStream, Encoding.UTF8))
                {
                    xml.Load(reader);
                }
            }
            return xml;
        }

        /// <summary>
        /// The node passed in is the root that contains the Signature element. The serialized text
        /// therefore includes that element with its SHA256 attribute empty, and the hash is then
        /// written into that same attribute.
        /// </summary>
        private static void SignXml(XmlNode rootObjectNode, XmlAttribute signatureAttribute)
        {
            signatureAttribute.Value = string.Empty;
            using (var signStream = new Aethon.IO.SmallBlockMemoryStream())
            {
                var xmlSaveSettings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = false};
                using (var writer = XmlWriter.Create(signStream, xmlSaveSettings))
                {
                    rootObjectNode.WriteTo(writer);
                }
                // ComputeHash reads from the current position, so without this rewind it would
                // hash an empty input.
                signStream.Position = 0;

                using (SHA256 mySHA256 = new SHA256Managed())
                {
                    // The hash covers the root element as written with no XML declaration and no
                    // indentation, with the Signature attribute emptied beforehand, so it
                    // excludes any old signature text; any reader verifying it must
                    // serialize the same way.
                    signatureAttribute.Value = Convert.ToBase64String(mySHA256.ComputeHash(signStream));
                }
            }
        }
}
