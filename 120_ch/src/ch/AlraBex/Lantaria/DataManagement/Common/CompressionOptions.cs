/*
 * Holds compression settings that are serialized through numbered protobuf members and are also
 * described to the persistence layer by a named definition built in the static constructor.
 * Compress is the entry point. It does nothing unless CompressOutputFiles is set. Otherwise it
 * either writes a zip archive in-process through Rebex ZipArchive, or turns
 * ThirdPartyCompressionCommandLine into an argument list and runs it as an external process. On
 * the external path, placeholder tokens are replaced by the package name and the input files, and
 * a nonzero exit code or any failure while running reaches the caller as an ApplicationException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.DataManagement.Common.Properties;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ProtoBuf;
using Rebex.IO.Compression;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.DataManagement.Common
{
    using Resources = ch.AlraBex.Lantaria.DataManagement.Common.Properties.Resources;
    [ProtoContract]
    public sealed partial class CompressionOptions : IDefinedObject
    {
        /// <summary>
        /// Assigned in the static constructor; ExecuteCommandLine writes its start message and its
        /// failures here.
        /// </summary>
        private static readonly Logger _logger;

        /// <summary>
        /// Lists the four properties under the entity name "Compression", and ElementDefinition
        /// returns it for every instance.
        /// </summary>
        public static readonly PersistedElementDefinition<CompressionOptions> PersistanceDefinition;

        /// <summary>
        /// Member numbers 1 to 4 identify these fields in protobuf data, so changing them stops
        /// previously serialized options from reading back correctly.
        /// </summary>
        [ProtoMember(1)]
        public Boolean CompressOutputFiles { get; set; }

        [ProtoMember(2)]
        public Boolean NativeCompression { get; set; }

        [ProtoMember(3)]
        public String ThirdPartyCompressionCommandLine { get; set; }
        
        [ProtoMember(4)]
        public Boolean RemoveOutputFiles { get; set; }

        #region IPersistable Members

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        #endregion

        #region Public Methods


        /// <summary>
        /// Compress the given files using compression options.
        /// </summary>
        /// <param name="filesToCompress"></param>
        /// <param name="zipFilename"></param>
        /// <exception cref="ApplicationException"></exception>
        /// <exception cref="Exception"></exception>
        public void Compress(IEnumerable<String> filesToCompress, String zipFilename)
        {
            // When compression is off, no archive is created, no process is started and
            // filesToCompress is not enumerated.
            if (!CompressOutputFiles)
            {
                return;
            }

            if (NativeCompression) 
            {
                using (var zipArchive = new ZipArchive(zipFilename, ArchiveOpenMode.Create))
                {

                    // The level and method are set before any file is added to the archive.
                    zipArchive.CompressionLevel = 9;
                    zipArchive.CompressionMethod = CompressionMethod.Deflate64;
                    zipArchive.SaveMode = ArchiveSaveMode.Immediate;

                    foreach (String itemToCompress in filesToCompress)
                    {
                        zipArchive.AddFile(itemToCompress);
                    }

                    zipArchive.Close();
                }
            }
            else
            {
                // The first element of the list is taken as the program to run and the rest as its
                // arguments.
                var args = CreateCommandLineArgs(filesToCompress, zipFilename);
                ExecuteCommandLine(args.ToArray());
            }
        }

        #endregion


        #region Private Methods
        
        /// <summary>
        /// Placeholders in parameters are replaced by the package file and the files to compress.
        /// </summary>
        /// <param name="filesToCompress"></param>
        /// <param name="packageFile"></param>
        /// <returns></returns>
        private List<String> CreateCommandLineArgs(System.Collections.IEnumerable filesToCompress, String packageFile)
        {
            List<String> result = new List<String>();

            // Each token is then handled on its own: the package placeholder, the input-files
            // placeholder, or any other token copied unchanged.
            String[] compressionCommandLineArgs = CommandLine.SplitArgs(ThirdPartyCompressionCommandLine);
            
            foreach (String arg in compressionCommandLineArgs)
            {
                //the output package is defined here without extension. 
                //In this way it is possible to choose the output package format
                // independently from  the implicit input values.
                if (arg.Contains("{Script_Zipfile_Name}"))
                {
                    // Whatever follows the placeholder becomes the package extension, and any text
                    // before it is dropped. Example: the token "{Script_Zipfile_Name}.7z" with
                    // packageFile "C:\out\data.zip" gives extensionIndex 21, fullArgExtension
                    // ".7z" and the quoted argument "C:\out\data.7z".
                    Int32 extensionIndex = arg.IndexOf("{Script_Zipfile_Name}", StringComparison.Ordinal) + "{Script_Zipfile_Name}".Length;
                    String fullArgExtension = arg.Substring(extensionIndex).Trim();

                    String currentExtension = Path.GetExtension(packageFile);
                    if (!String.IsNullOrWhiteSpace(currentExtension))
                    {
                        // packageFile itself is reassigned, so a later placeholder token starts
                        // from the already renamed file. With nothing after the placeholder, the
                        // extension is replaced by an empty string and "data.zip" becomes "data".
                        packageFile = packageFile.Replace(currentExtension, fullArgExtension);
                    }
                    else
                    {
                        packageFile += fullArgExtension;
                    }

                    result.Add(packageFile.Surround('\"'));
                }
                else if (arg.Contains("{ZipInputFile_Name}"))
                {
                    // The whole token is replaced by one quoted argument per input file that
                    // exists at this moment; missing files are skipped without notice.
                    foreach (String fileToArchive in filesToCompress)
                    {
                        if (File.Exists(fileToArchive))
                        {
                            result.Add(fileToArchive.Surround('\"'));
                        }
                    }
                }
                else
                {
                    result.Add(arg);
                }
            }

            return result;
        }
        
        private static void ExecuteCommandLine(String[] args)
        {
            try
            {
                var tempArgs = new StringBuilder();
                // Joins args[1] onward, adding a space after each one; args must hold at least the
                // program at index 0.
                for (int i = 1; i < args.Length; i++)
                {
                    tempArgs.Append(args[i] + " ");
                }

                using (var cmdLine = new CommandLineProcess(args[0], tempArgs.ToString()))
                {
                    _logger.Information(Resources.CompressionCommandLine_StartingCommand, cmdLine.FileName, cmdLine.Arguments);

                    cmdLine.Start();
                    Int32 returnCode = cmdLine.WaitForCompletion();
                    // A nonzero exit code throws here and is caught below. The caller therefore
                    // gets it logged and wrapped in a second ApplicationException.
                    if (returnCode != 0)
                    {
                        throw new ApplicationException(String.Format(Resources.CompressionCommandLine_ErrorCode, returnCode));
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, Resources.CompressionCommandLine_ErrorExecutingLogMessage, args[0]);
                throw new ApplicationException(String.Format(Resources.CompressionCommandLine_ErrorExecuting, args[0]), ex);
            }
        }
        
        #endregion

        #region Persistence

        /// <summary>
        /// Runs once before the type is first used, so _logger and PersistanceDefinition are set
        /// before Compress or ElementDefinition need them.
        /// </summary>
        static CompressionOptions()
        {
            _logger = LoggerProvider.GetLogger("Persistence");
            const string entityName = "Compression";
            PersistanceDefinition = new PersistedElementDefinition<CompressionOptions>(entityName,
                new ObjectDefinition<CompressionOptions, bool>("CompressOutputFiles", x => x.CompressOutputFiles, (x, v) => x.CompressOutputFiles = v),
                new ObjectDefinition<CompressionOptions, bool>("NativeCompression", x => x.NativeCompression, (x, v) => x.NativeCompression = v),
                new ObjectDefinition<CompressionOptions, string>("ThirdPartyCompressionCommandLine", x => x.ThirdPartyCompressionCommandLine, (x, v) => x.ThirdPartyCompressionCommandLine = v),
                new ObjectDefinition<CompressionOptions, Boolean>("RemoveOutputFiles", x => x.RemoveOutputFiles, (x, v) => x.RemoveOutputFiles = v))
            {
                // Factory the definition uses when it needs a new instance.
                CreateInstance = () => new CompressionOptions()
            };
        }

        #endregion
    }
}
