/*
 * Recognizes event archive files by name and groups them by event type through the base provider.
 * Two case-insensitive patterns separate standard files from variable-size-data files, and each
 * parse call passes one of them to the base TryParseFileInformation to fill an IHdEventsFileInfo.
 * Grouping passes both parsers as delegates, with the configured archive extension, to the base
 * overload.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	internal class HdfEventsProvider : HdEventsProvider
	{
		private const string STANDARD_FILE_REG_EX = @"Events_(\w+)_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";
		private const string VARIABLE_SIZE_FILE_REG_EX = @"Events_(\w+)_variableSizeData_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

		public const string FOLDER_TEMP_PATH = "Events/Temp";

		/// <summary>
		/// Captures a name, a revision number and groups of eight, six and three digits before
		/// ".bin". There is no start anchor, so a leading folder path is allowed. Because \w also
		/// matches underscores, "Events_A_variableSizeData_rev_1_..." matches here too, with
		/// "A_variableSizeData" as the first group.
		/// </summary>
		private static readonly Regex _standardFileRegEx =
			new Regex(@"Events_(\w+)_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3})\.bin$", RegexOptions.IgnoreCase);

		private static readonly Regex _variableSizeFileRegEx =
			new Regex(@"Events_(\w+)_variableSizeData_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3})\.bin$",
				RegexOptions.IgnoreCase);

		#region Singleton

		private static HdfEventsProvider _instance;

		/// <summary>
		/// Created on first read, then reused.
		/// </summary>
		public static HdfEventsProvider Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new HdfEventsProvider();
				}

				return _instance;
			}
		}

		#endregion Singleton

		#region IHdEventsProvider Members

		public override Dictionary<LantariaEventType, List<(string, string, int)>> 
			GroupStandardAndVariableSizeFiles(IFilesArchive filesArchive)
		{
			// The base overload does the grouping; this call supplies the extension and the two
			// name parsers.
			return GroupStandardAndVariableSizeFiles(filesArchive,
				HdfConfigHelpers.CONFIG_ARCHIVE_FILES_EXTENSION,
				new FileInformationParser(ParseStandardFileInformation),
				new FileInformationParser(ParseVariableSizeFileInformation));
		}

		public override bool TryParseStandardFileInformation(string fileName, out IHdEventsFileInfo eventsFileInfo)
		{
			return base.TryParseFileInformation(fileName, _standardFileRegEx, out eventsFileInfo);
		}

		public override bool TryParseVariableSizeFileInformation(string fileName, out IHdEventsFileInfo eventsFileInfo)
		{
			return base.TryParseFileInformation(fileName, _variableSizeFileRegEx, out eventsFileInfo);
		}

		#endregion IHdEventsProvider Members

		#region HdEventsProvider Members

		public override void CreateFolderIfNeeded(IFilesArchive filesArchive)
		{
			// Uses the base ARCHIVE_FOLDER_PATH, not FOLDER_TEMP_PATH.
			filesArchive.CreateDirectory(ARCHIVE_FOLDER_PATH);
		}

		#endregion HdEventsProvider Members

		/// <summary>
		/// Does the same as the public Try method, in the form that FileInformationParser wraps.
		/// </summary>
		private bool ParseStandardFileInformation(string name, out IHdEventsFileInfo eventFileInfo)
		{
			return base.TryParseFileInformation(name, _standardFileRegEx, out eventFileInfo);
		}

		private bool ParseVariableSizeFileInformation(string name, out IHdEventsFileInfo eventFileInfo)
		{
			return base.TryParseFileInformation(name, _variableSizeFileRegEx, out eventFileInfo);
		}
	}
}
