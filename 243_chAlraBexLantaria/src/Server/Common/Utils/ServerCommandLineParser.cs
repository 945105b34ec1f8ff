/*
 * Parses the server's process command line into one shared options object and exposes the
 * configuration file path and any parse errors. TryParseCommandLine reads the process arguments,
 * quotes the executable path when needed, turns a lone bare argument into a -c option, rejoins
 * everything and hands it to a Plossum parser bound to StartOptions. Parsed values reach m_options
 * through the ConfigurationFile setter, which rejects empty names and files that do not exist.
 * TryParseCommandLine must run before ConfigurationFile or ErrorMessages are read, and GetUsage
 * builds help text from the same parser's option metadata.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Plossum.CommandLine;

namespace ch.AlraBex.Lantaria.Server.Common.Utils
{
    /// <summary>
    /// Manages the Server command line parser
    /// </summary>
    public static class ServerCommandLineParser
    {
        #region Nested types

        /// <summary>
        /// Defines Server Start Options
        /// </summary>
        [CommandLineManager( EnabledOptionStyles =  (OptionStyles.Group) )]
        private class StartOptions
        {
            #region '' Option

            /// <summary>
            /// Specifies the configuration file to start the DataServer.
            /// </summary>
            [CommandLineOption( Name = "c", Aliases= "configuration" , Description = "Specify a configuration file to start the Lantaria Server", MinOccurs = 0, MaxOccurs = 1)]
            public string ConfigurationFile
            {
                get { return m_configurationFile; }
                set
                {
                    // A file name is needed whenever -c is given, even though the option itself
                    // may be left out.
                    if( string.IsNullOrEmpty(value))
                    {
                        throw new InvalidOptionValueException("file name expected.");
                    }
                    // Only the existence of the file is checked here; its contents are not read.
                    if( ! File.Exists(value))
                    {
                        throw new InvalidOptionValueException("file does not exist.");
                    }

                    m_configurationFile = value;
                }
            }
            private string m_configurationFile;
            #endregion

        }
        #endregion

        #region Private static readonly members

        /// <summary>
        /// m_options must be declared above m_parser, because static fields initialize in textual
        /// order and the parser needs the instance it fills.
        /// </summary>
        private static readonly StartOptions m_options = new StartOptions();
        private static readonly CommandLineParser m_parser = new CommandLineParser(m_options);
        #endregion
        
        #region Public properties
        /// <summary>
        /// Gets the error messages
        /// </summary>
        public static IEnumerable<string> ErrorMessages { get; private set; }
        #endregion

        #region Public methods
        /// <summary>
        /// Extracts the configuration file name from the Start options.
        /// </summary>
        public static string ConfigurationFile
        {
            get
            {
                return m_options.ConfigurationFile;
            }
        }

        /// <summary>
        /// Tries to parse the command line options of the server and stores the resulted values in the
        /// start options.
        /// </summary>
        /// <returns>True if the parsing was successful, otherwise False</returns>
        public static bool TryParseCommandLine()
        {
            string[] args = System.Environment.GetCommandLineArgs();
            string processFileName = string.Empty;
            if( args.Length > 0)
            {
                // The path is quoted only when it neither starts nor ends with a quote, e.g.
                // C:\srv\server.exe becomes "C:\srv\server.exe"; a path with a quote on just one
                // end is left unchanged.
                if( ! args[0].StartsWith(@"""")
                        && ! args[0].EndsWith(@"""") )
                {
                    processFileName = @"""" + args[0] + @"""";
                }
                else
                {
                    processFileName = args[0];
                }
                
                // A single argument without a leading dash is taken as the configuration file, so
                // server.exe my.cfg becomes -cmy.cfg; more arguments or a dashed one are left
                // untouched.
                if (args.Length == 2 && ! args[1].StartsWith("-")) 
                {
                    args[1] = "-c" + args[1];
                }
            }
            
            // Skip(1) drops the executable path so that only the real options are merged; the
            // quoted path is put back in front on the next line.
            string commandLineOptions = Plossum.CommandLine.CommandLine.MergeArgs(args.Skip<string>(1).ToArray());
            commandLineOptions = string.Join( " ", new string[] {processFileName , commandLineOptions});
            m_parser.Parse(commandLineOptions, false);

            //process the parse results
            if (m_parser.HasErrors)
            {
                List<string> errorMessages = new List<string>();

                foreach (var item in m_parser.Errors)
                {
                    errorMessages.Add(item.Message);  
                }

                // Replaces errors from any earlier call, since this state is static and shared.
                ErrorMessages = errorMessages;
                return false;
            }

            // Null rather than empty on success, so callers should check the return value before
            // enumerating.
            ErrorMessages = null;
            return true;
        }

        /// <summary>
        /// Gets the command line usage
        /// </summary>
        public static string GetUsage()
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendLine("Command Line Syntax");
            foreach (OptionInfo info in m_parser.UsageInfo.Options)
            {
                // Each option produces one line such as "-c, -configuration" followed by a tab and
                // its description.
                builder.Append("-" + info.Name);
                foreach (string shortName in info.Aliases)
                {
                    builder.Append(", -" + shortName);
                }
                builder.AppendLine("\t" + info.Description);
            }
            return builder.ToString();
        }
        #endregion
    }
}
