/*
 * Console tool that parses the options, collects the selected HDA archive paths, then optionally
 * rewrites the configuration identifier in each archive, and optionally runs the repository
 * update, in that order. The rewrite opens each archive as a zip and edits the XML items under
 * Configurations and GeneralInformations.xml. It recomputes a SHA-256 hash of each edited object
 * node into the ConfigSignature attribute, then replaces the item in the archive. Each step prints
 * progress between header and footer lines. Failures while listing a folder or rewriting one
 * archive are printed, and the remaining archives are still processed.
 */
namespace ch.AlraBex.Lantaria.Client.HdaMaintenance
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;

    using ch.AlraBex.Lantaria.DataRepository;
    using ch.AlraBex.Lantaria.DataRepository.Hda;
    using ch.AlraBex.Lantaria.Initialization;
    using ch.AlraBex.Lantaria.Common;
    using ch.AlraBex.Lantaria.Threading;

    using Rebex.IO.Compression;

    using Plossum.CommandLine;

    internal class Program
    {
        private static void Main(string[] args)
        {
            AssemblyInitialization.Enable();

            // With no arguments the program exits silently, without printing usage.
            if (!args.Any())
            {
                return;
            }

            // Otherwise, there is arguments: parse them.
            CommandLineOptions commandLineOptions = new CommandLineOptions();
            CommandLineParser parser = new CommandLineParser(commandLineOptions);
            // Parse takes one string, so the argument array is joined back into a single line
            // first.
            string parameterLine = CommandLine.MergeArgs(args);
            parser.Parse(parameterLine, false);
            
            // Parse errors, such as violating the input group rule, print the messages and stop
            // before any file is touched.
            if (parser.HasErrors)
            {
                Console.WriteLine("Errors");
                parser.Errors.ForEach(e => Console.WriteLine(e.Message));
                return;
            }

            ProcessCommands(commandLineOptions);
        }

        private static void ProcessCommands(CommandLineOptions commandLineOptions)
        {
            // Empty when neither input is set or when the folder search failed.
            IEnumerable<string> files = GetFiles(commandLineOptions);
            if (!files.Any())
            {
                Console.WriteLine("No files selected");
                return;
            }

            // The rename runs before the update when both are requested, so the update sees the
            // rewritten archives.
            if (!string.IsNullOrEmpty(commandLineOptions.ConfigurationId))
            {
                SetConfigurationName(files, commandLineOptions.ConfigurationId);
            }

            if (commandLineOptions.Update)
            {
                UpdateRepositories(files);
            }
        }

        private static void WriteCommandHeader(string commandTitle)
        {
            Console.WriteLine("----------");
            Console.WriteLine(commandTitle);
        }

        private static void WriteCommandFooter()
        {
            Console.WriteLine();
            Console.WriteLine("Done.");
            Console.WriteLine("----------");
            Console.WriteLine();
        }

        private static void UpdateRepositories(IEnumerable<string> files)
        {
            WriteCommandHeader("Updating repositories...");
            // Declared outside the loop and overwritten by each IsUpdateRequired call, so it only
            // describes the current file.
            bool isTooRecent = false;

            foreach (string file in files)
            {
                using (HdaDataRepository repository = HdaDataRepository.GetHdaDataRepository(new HdaDataRepositoryIdentifier(file), new DataRepositoryOptions()))
                {
                    Console.WriteLine();
                    Console.WriteLine($"Updating repository {file}...");
                    IEnumerable<IDataRepositoryUpdaterDescriptor> descriptor;
                    if (repository.IsUpdateRequired(out descriptor, out isTooRecent))
                    {
                        // Blocks until the background update finishes, so the repository is not
                        // disposed at the end of the using block while the update is still
                        // running.
                        repository.GetBackgroundWorkerUpdater().RunAsync().Wait();
                        Console.WriteLine("Repository has been updated.");
                    }
                    else
                    {
                        // No update is needed either because the repository is current or because
                        // it is newer than this code can handle; the flag tells the two apart.
                        if (isTooRecent)
                        {
                            Console.WriteLine("Repository update has failed: repository is too recent");
                        }
                        else
                        {
                            Console.WriteLine("Repository is alreay up to date.");
                        }
                    }
                }
            }
            WriteCommandFooter();
        }

        private static IEnumerable<string> GetFiles(CommandLineOptions commandLineOptions)
        {
            // A set, so the returned paths come back in no guaranteed order.
            HashSet<string> files = new HashSet<string>();
            WriteCommandHeader("Seeking for files...");

            // A single file takes precedence over a folder. The path is made absolute against the
            // current directory and is not checked for existence here.
            if (!string.IsNullOrEmpty(commandLineOptions.InputHdaFile))
            {
                Console.WriteLine("Input file : {0}", commandLineOptions.InputHdaFile);
                files.Add(Path.GetFullPath(commandLineOptions.InputHdaFile));
            }
            else if (!string.IsNullOrEmpty(commandLineOptions.InputFolder))
            {
                Console.WriteLine("Input folder : {0}", commandLineOptions.InputFolder);
                try
                {
                    // Searches all subdirectories for *.vshda and keeps the paths as returned,
                    // which are relative if the folder was given relatively.
                    System.IO.Directory.GetFiles(commandLineOptions.InputFolder, "*.vshda", System.IO.SearchOption.AllDirectories).ForEach(file =>
                    {
                        Console.WriteLine("  - HDA file found in directory: {0}", file);
                        files.Add(file);
                    });
                }
                catch (Exception ex)
                {
                    // The search fails as a whole before any path is added, so the set stays empty
                    // and the caller reports that no files were selected.
                    Console.WriteLine("Error when getting files in specified directory '{0}' : {1}", commandLineOptions.InputFolder, ex.Message);
                }
            }

            WriteCommandFooter();
            return files;
        }

        private static void SetConfigurationName(IEnumerable<string> files, string configurationName)
        {
            WriteCommandHeader($"Updating configuration identifier to {configurationName}");
            foreach (var file in files)
            {
                Console.WriteLine();
                Console.WriteLine($"Updating configuration identifier to '{configurationName}' in file {file}...");

                SetConfigurationId(file, configurationName);
            }
            WriteCommandFooter();
        }

        /// <summary>
        /// Reads the first line of the "Version" item. A missing item counts as 1.0, and an
        /// unreadable or unparsable line yields null, which stops the rename for that archive.
        /// </summary>
        private static Version GetRepositoryVersion(ZipArchive archive)
        {
            ZipItem versionItem = archive.GetItem("Version");
            if (versionItem == null)
            {
                return new Version(1, 0);
            }

            using (Aethon.IO.SmallBlockMemoryStream memoryStream = new Aethon.IO.SmallBlockMemoryStream())
            {
                versionItem.ExtractToStream(memoryStream);
                memoryStream.Flush();

                // Rewinds after extraction so the reader starts at the first byte.
                memoryStream.Position = 0;

                using (TextReader textReader = new StreamReader(memoryStream))
                {
                    string version = textReader.ReadLine();

                    Version hdaRepositoryVersion;
                    // For example "2.0" parses to 2.0, but a bare "2" fails TryParse because a
                    // major and a minor part are both required.
                    if (version == null || !Version.TryParse(version, out hdaRepositoryVersion))
                    {
                        Console.WriteLine("Unable to parse the version file");
                        return null;
                    }

                    return hdaRepositoryVersion;
                }
            }
        }

        private static void SetConfigurationId(string file, string configurationName)
        {
            try
            {
                using (ZipArchive zip = new ZipArchive(Path.GetFullPath(file), ArchiveOpenMode.Open, ArchiveAccessMode.ReadWrite))
                {
                    zip.CompressionLevel = 0;

                    Version hdaRepositoryVersion = GetRepositoryVersion(zip);
                    if (hdaRepositoryVersion == null)
                    {
                        return;
                    }

                    // For example 1.0 (no Version item) and 2.0 continue, while 2.1 or 3.0 stop
                    // here before anything is changed.
                    if (hdaRepositoryVersion >= new Version(2, 1))
                    {
                        Console.WriteLine("The configuration identifier can only be changed in repository version 2 and older.");
                        return;
                    }

                    // Save configuration name in configuration items
                    foreach (ZipItem configurationZipItem in zip.GetItems(@"Configurations\*", Rebex.IO.TraversalMode.MatchFilesShallow))
                    {
                        // Handles each item directly inside Configurations; the shallow traversal
                        // skips subfolders.
                        XmlDocument document = OpenXmlFile(configurationZipItem);

                        XmlNode configNameNode = document.SelectSingleNode(@"//CymeDorConfiguration/Object[@NodeType='Lantaria.Common.LantariaConfiguration']/Property[@Name='Name']");
                        // Returning here skips the GeneralInformations.xml step, the zip.Save call
                        // and the "Success." line for this archive.
                        if (configNameNode?.Attributes == null)
                        {
                            Console.WriteLine("Cannot find configuration name node.");
                            return;
                        }
                        // If the node lacks a Value attribute, the resulting exception is caught
                        // below and only its message is printed.
                        configNameNode.Attributes["Value"].Value = configurationName;

                        XmlNode root = document.SelectSingleNode(@"//CymeDorConfiguration/Object[@NodeType='Lantaria.Common.LantariaConfiguration']");
                        // The hash covers only the object node, while the result is stored on the
                        // enclosing CymeDorConfiguration element.
                        XmlAttribute signature = document.SelectSingleNode("//CymeDorConfiguration").Attributes["ConfigSignature"];
                        SaveXmlFile(root, signature, configurationZipItem, document, zip);
                    }

                    // Change in general informations file
                    ZipItem generalInfoItem = zip.GetItem("GeneralInformations.xml");
                    if (generalInfoItem != null)
                    {
                        XmlDocument document = OpenXmlFile(generalInfoItem);

                        XmlNode root = document.SelectSingleNode(@"//GeneralInformations/Object[@NodeType='HdaGeneralInformations']");
                        if (root != null)
                        {
                            // Get config identifier node. Create it if not exist.
                            XmlNode configIdProperty = document.SelectSingleNode(@"//GeneralInformations/Object[@NodeType='HdaGeneralInformations']/Property[@Name='ConfigurationIdentifier']");
                            // When absent, the node is built as <Property
                            // Name="ConfigurationIdentifier" Type="System.String" Value="..."/>
                            // and appended as the last child of the object node.
                            if (configIdProperty == null)
                            {
                                configIdProperty = document.CreateElement(@"Property");
                                root.AppendChild(configIdProperty);

                                XmlAttribute attribute = document.CreateAttribute("Name");
                                attribute.Value = "ConfigurationIdentifier";
                                configIdProperty.Attributes.Append(attribute);

                                attribute = document.CreateAttribute("Type");
                                attribute.Value = "System.String";
                                configIdProperty.Attributes.Append(attribute);

                                attribute = document.CreateAttribute("Value");
                                attribute.Value = configurationName;
                                configIdProperty.Attributes.Append(attribute);
                            }
                            else
                            {
                                configIdProperty.Attributes["Value"].Value = configurationName;
                            }

                            // Signs only after the property is set, so the hash includes the new
                            // identifier.
                            XmlAttribute signature = document.SelectSingleNode("//GeneralInformations").Attributes["ConfigSignature"];
                            SaveXmlFile(root, signature, generalInfoItem, document, zip);
                        }
                        else
                        {
                            Console.WriteLine("WARN: GeneralInformations.xml root node is invalid.");
                        }
                    }
                    else
                    {
                        Console.WriteLine("WARN: No GeneralInformations.xml exists in archive.");
                    }
                    // Reached even when GeneralInformations.xml is missing or invalid, since those
                    // cases only print warnings.
                    zip.Save();
                }

                Console.WriteLine("Success.");
            }
            catch (Exception e)
            {
                // Prints only the message, so one bad archive does not stop the loop in
                // SetConfigurationName.
                Console.WriteLine(e.Message);
            }
        }

        private static void SaveXmlFile(XmlNode configRootNode, XmlAttribute signatureAttribute, ZipItem zipItem, XmlDocument xml, ZipArchive archive)
        {
            // Signing must come first, because the attribute value is part of the document that is
            // serialized below.
            SignXml(configRootNode, signatureAttribute);

            string filePath = zipItem.Path;
            // The old item is removed and the new content is added under the same path.
            zipItem.Delete();

            using (Aethon.IO.SmallBlockMemoryStream memoryStream = new Aethon.IO.SmallBlockMemoryStream())
            {
                // leaveOpen keeps the memory stream usable after the writer is disposed, and
                // disposing the writer flushes its buffer into the stream.
                using (StreamWriter streamWriter = new StreamWriter(memoryStream, Encoding.UTF8, 4096, true))
                {
                    xml.Save(streamWriter);
                }

                // Rewinds so AddFile reads the whole serialized document from the start.
                memoryStream.Position = 0;
                archive.AddFile(memoryStream, filePath);
            }
        }

        /// <summary>
        /// Extracts the item fully into memory, rewinds it, and parses it as UTF-8. The caller
        /// edits the returned document and hands it to SaveXmlFile.
        /// </summary>
        private static XmlDocument OpenXmlFile(ZipItem zipItem)
        {
            XmlDocument document = new XmlDocument();

            using (Aethon.IO.SmallBlockMemoryStream memStream = new Aethon.IO.SmallBlockMemoryStream())
            {
                zipItem.ExtractToStream(memStream);
                memStream.Flush();

                memStream.Position = 0;

                using (StreamReader infoStreamReader = new StreamReader(memStream, Encoding.UTF8))
                {
                    document.Load(infoStreamReader);
                }
            }

            return document;
        }

        /// <summary>
        /// Serializes the node without an XML declaration or indentation, hashes those bytes with
        /// SHA-256, and stores the Base64 text (44 characters for the 32-byte hash) in the given
        /// attribute.
        /// </summary>
        private static void SignXml(XmlNode rootObjectNode, XmlAttribute signatureAttribute)
        {
            using (Aethon.IO.SmallBlockMemoryStream memoryStream = new Aethon.IO.SmallBlockMemoryStream())
            {
                var settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = false };
                using (var stringWriter = XmlWriter.Create(memoryStream, settings))
                {
                    // The writer must be disposed before hashing so that all its output has been
                    // flushed into the stream.
                    rootObjectNode.WriteTo(stringWriter);
                }
                // Rewinds so ComputeHash reads the serialized node from its first byte.
                memoryStream.Position = 0;

                using (var sha256 = new SHA256Managed())
                {
                    signatureAttribute.Value = Convert.ToBase64String(sha256.ComputeHash(memoryStream));
                }
            }
        }
    }
}
