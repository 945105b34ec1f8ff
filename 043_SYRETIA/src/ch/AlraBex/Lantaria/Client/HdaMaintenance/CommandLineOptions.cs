/*
 * Declares the command-line switches that the parser fills in. The "input" group needs exactly one
 * of a single HDA file or a folder to search. A configuration identifier to write is optional, and
 * a flag requests a repository update.
 */
namespace ch.AlraBex.Lantaria.Client.HdaMaintenance
{
    using Plossum.CommandLine;
    using System.Reflection;

    [CommandLineManager(EnabledOptionStyles = OptionStyles.Plossum)]
    [CommandLineOptionGroup("input", Name = "Input", Require = OptionGroupRequirement.ExactlyOne)]
    [Obfuscation(ApplyToMembers = true, Exclude = true, Feature = "renaming")]
    internal class CommandLineOptions
    {
        [CommandLineOption(Name = "inputFile", Description = "=\"<inputFile>\" The input HDA file. Only \"vshda\" can be used. This is not a required option, as folder can be used.", MaxOccurs = 1, MinOccurs = 0, GroupId = "input", RequireExplicitAssignment = false)]
        public string InputHdaFile { get; set; }

        [CommandLineOption(Name = "inputFolder", Description = "=\"<inputFolder>\" The input folder containing HDA files. This is not a required option, as input can be used.", MaxOccurs = 1, MinOccurs = 0, GroupId = "input", RequireExplicitAssignment = false)]
        public string InputFolder { get; set; }

        [CommandLineOption(Name = "configId", Description = "=\"<configId>\" The configuration identifier to set to the HDA file. This is not a required option.", MaxOccurs = 1, MinOccurs = 0, RequireExplicitAssignment = false)]
        public string ConfigurationId { get; set; }

        /// <summary>
        /// TrueIfPresent makes the bare switch enough to set true; when absent the property keeps
        /// its default false.
        /// </summary>
        [CommandLineOption(Name = "update", Description = "=\"<update>\" The HDA files shall be updated. This is not a required option.", MaxOccurs = 1, MinOccurs = 0, RequireExplicitAssignment = false, BoolFunction = BoolFunction.TrueIfPresent)]
        public bool Update { get; set; }
    }
}
