/*
 * Names, lists and parses the binary files that hold state entities, and maps each state entity to
 * one of three state groups and their lock identifiers. A state entity is classified through
 * GetGroupId: an alarm entity, a machine state, or anything else. That classification feeds the
 * group name used in new file names and the lock chosen for writers. File names carry the group
 * name, the revision and a millisecond timestamp. GetNewStatesFilePath produces that pattern and
 * TryParseFileInformation reads it back. The static constructor registers resource providers and
 * sets up the mapping persistence manager before any static member is used.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Resources;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

public class HdStatesProvider
{
    /// <summary>
    /// Must stay in step with the three timestamp groups of FILE_REGEX, because parsed names are
    /// rejoined with underscores and read with this same format.
    /// </summary>
    private const string FILE_NAME_DATE_TIME_FORMAT = @"yyyyMMdd_HHmmss_fff";

    /// <summary>
    /// Capture groups are 1 the group name, 2 the revision, and 3 to 5 the eight-, six- and
    /// three-digit date, time and millisecond parts; with group 0 that gives the six groups checked
    /// when parsing.
    /// </summary>
    private const string FILE_REGEX = @"States_(\w+)_rev_(\d+)_([0-9]{8})_([0-9]{6})_([0-9]{3}).bin$";

    public const string FOLDER_PATH = @"States";

    public const string ALARM_STATE_GROUP = "AlarmsStates";

    public const string MOC_STATE_GROUP = "MocsStates";

    public const string OTHER_STATE_GROUP = "OtherStates";

    private static readonly Regex _standardFileRegEx = new(FILE_REGEX, RegexOptions.IgnoreCase);

    /// <summary>
    /// Unanchored, so it also finds the name inside a full path; \w includes underscores, so
    /// "States_A_B_rev" yields "A_B".
    /// </summary>
    private static readonly Regex _groupNameRegex = new(@"States_(\w+)_rev", RegexOptions.Compiled);

    private static HdStatesProvider _instance;

    private static readonly Logger _logger = LoggerProvider.GetLogger("HdStatesProvider");

    public static PackageIdentifier HdStatesMappingPackageIdentifier = PackageIdentifier.CreatePackageIdentifier(new Guid("A22E3B95-A3F3-4466-9DBC-EE890CD59501"));

    public static PersistanceManager StatesFilesMappingPersistanceManager;

    public static readonly Guid ALARM_STATE_ID = new Guid("fc69c488-15ae-4466-84f7-fedf95f16c95");
    public static readonly Guid MACHINE_OPERATING_CONDITION_STATE_ID = new Guid("48e888d3-52e8-4c62-8411-3563cc34d781");
    public static readonly Guid OTHER_STATE_ID = new Guid("932552e1-cdbe-4cf3-8204-478893ba92e3");

    /// <summary>
    /// Created on first access and then reused for every later call.
    /// </summary>
    public static HdStatesProvider Instance => _instance ??= new HdStatesProvider();

    public static IHdStatesFileDefinition StatesFileDefinition { get; } = HdStatesFileDefinition.FileDefinition;

    internal static HdStatesFilesReaderBuilder FileReaderBuilder { get; } = new HdStatesFilesReaderBuilder();

    public static string StatesFilesMappingFileName = "HdStatesFilesMapping.xml";

    static HdStatesProvider()
    {
        // One resource manager is registered under two provider names, so lookups through either
        // name resolve to the same resources.
        var resourceManager = new ResourceManager(typeof(HdStatesProvider));

        LantariaResourceHelper.RegisterResourceProvider("Lantaria.HdDataRepository.HdStatesProvider", resourceManager);

        LantariaResourceHelper.RegisterResourceProvider("Lantaria.HdDataRepository.Hd.HdStatesProvider", resourceManager);

        // The four element definitions and the package upgrades are registered here, once, before
        // StatesFilesMappingPersistanceManager can be read by other code.
        StatesFilesMappingPersistanceManager = new PersistanceManager("States.StatesFilesMapping");

        StatesFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HdStatesFilesMapping.PersistanceDefinition);

        StatesFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HdFilesMapping.PersistanceDefinition);

        StatesFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HdFileMapping.PersistanceDefinition);

        StatesFilesMappingPersistanceManager.ElementDefinitionRegistry.RegisterDefinition(HdStateEntityIdentifier.PersistanceDefinition);

        StatesFilesMappingPersistanceManager.UpgradeManager.RegisterPackageUpgrade(HdStatesMappingPackageIdentifier,
            StatesMappingUpgrades.GetPackagesUpgrades());
    }

    public virtual void CreateFolderIfNeeded(IFilesArchive filesArchive)
    {
        filesArchive.CreateDirectory(FOLDER_PATH);
    }

    /// <summary>
    /// Returns true only when the capture holds a non-empty name; for example
    /// "States_MocsStates_rev_4_..." gives "MocsStates". When nothing matches, the captured value
    /// is empty and the result is false.
    /// </summary>
    public static bool TryGetFileStatesGroupName(string fileName, out string groupName)
    {
        var match = _groupNameRegex.Match(fileName);

        if (match.Groups.Count < 2)
        {
            groupName = null;

            return false;
        }

        groupName = match.Groups[1].Value;

        return !string.IsNullOrEmpty(groupName);
    }

    public virtual bool TryParseFileInformation(string fileName, out IHdStatesFileInfo fileInfo)
    {
        return TryParseFileInformation(fileName, _standardFileRegEx, out fileInfo);
    }

    /// <summary>
    /// Only filesLock is checked for null here; every other argument goes to the writer as given,
    /// with the archive and lock passed in swapped order.
    /// </summary>
    public static HdStatesFilesWriter CreateWriter(string groupName, IFilesLock filesLock, IFilesArchive filesArchive,
        IHdStatesFilesMapping filesMapping, IHdStatesFileOptions statesFileOptions, HdStatesFilesWriter.FileNamesGetter fileNamesGetter,
        StateEntityCacheGroup stateEntityCacheGroup)
    {
        if (filesLock is null)
        {
            throw new ArgumentNullException(nameof(filesLock));
        }

        return new HdStatesFilesWriter(groupName, filesArchive, filesLock, filesMapping, statesFileOptions, fileNamesGetter, stateEntityCacheGroup);
    }

    /// <summary>
    /// GetGroupId only ever returns the three known ids, so the final throw is not reached. The
    /// configuration identifier comes from whichever cache lookup found the entity.
    /// </summary>
    public static string GetGroupName(StateEntityCacheGroup stateEntityCacheGroup, Guid configurationNodeId, int configurationNodeRevision, out LantariaConfigurationIdentifier configurationIdentifier)
    {
        Guid id = GetGroupId(stateEntityCacheGroup, configurationNodeId, configurationNodeRevision, out configurationIdentifier);

        if (id == ALARM_STATE_ID)
        {
            return ALARM_STATE_GROUP;
        }

        if (id == MACHINE_OPERATING_CONDITION_STATE_ID)
        {
            return MOC_STATE_GROUP;
        }

        if (id == OTHER_STATE_ID)
        {
            return OTHER_STATE_GROUP;
        }

        throw new InvalidOperationException("This section of code should never been reached");
    }

    /// <summary>
    /// Maps a group name back to its lock. Names are compared exactly and case-sensitively, so any
    /// other spelling throws.
    /// </summary>
    public static StateLockIdentifier GetLockIdentifier(string groupName)
    {
        switch (groupName)
        {
            case ALARM_STATE_GROUP:
                return StateLockIdentifier.AlarmIdentifier;
            case MOC_STATE_GROUP:
                return StateLockIdentifier.MachineStateIdentifier;
            case OTHER_STATE_GROUP:
                return StateLockIdentifier.OtherIdentifier;
            default:
                throw new ArgumentOutOfRangeException(nameof(groupName), "Value did not recognized!");
        }
    }

    /// <summary>
    /// Follows the same classification as GetGroupName but yields the lock directly, without the
    /// configuration identifier.
    /// </summary>
    public static StateLockIdentifier GetLockIdentifier(StateEntityCacheGroup stateEntityCacheGroup, Guid id, int configurationNodeRevision)
    {
        Guid groupId = GetGroupId(stateEntityCacheGroup, id, configurationNodeRevision, out _);

        if (groupId == ALARM_STATE_ID)
        {
            return StateLockIdentifier.AlarmIdentifier;
        }

        if (groupId == MACHINE_OPERATING_CONDITION_STATE_ID)
        {
            return StateLockIdentifier.MachineStateIdentifier;
        }

        if (groupId == OTHER_STATE_ID)
        {
            return StateLockIdentifier.OtherIdentifier;
        }

        throw new InvalidOperationException("This section of code should never been reached, as the group id should always match one of the allowed group");
    }

    public static IEnumerable<StateLockIdentifier> GetLockIdentifiers(StateEntityCacheGroup stateEntityCacheGroup, IEnumerable<ILantariaStateEntityIdentifier> stateEntityIdentifiers)
    {
        // A null sequence means all three locks. An empty sequence gives an empty array. ToArray
        // runs every cache lookup now rather than on enumeration, and Distinct collapses entities
        // of the same group into one lock.
        return stateEntityIdentifiers?.Select(i => GetLockIdentifier(stateEntityCacheGroup, i.Id, i.Revision)).Distinct().ToArray() ?? new[]
        {
            StateLockIdentifier.AlarmIdentifier,
            StateLockIdentifier.MachineStateIdentifier,
            StateLockIdentifier.OtherIdentifier
        };
    }

    public virtual IEnumerable<IHdStatesFileInfo> GetStatesFiles(IFilesArchive filesArchive)
    {
        return GetStatesFiles(filesArchive, FOLDER_PATH, ParseStandardFileInformation);

        // Local parser that binds the standard pattern so it fits the FileInformationParser
        // delegate.
        bool ParseStandardFileInformation(string name, out IHdStatesFileInfo statesFileInfo)
        {
            return TryParseFileInformation(name, _standardFileRegEx, out statesFileInfo);
        }
    }

    public static string GetNewStatesFilePath(LantariaConfigurationIdentifier configurationIdentifier, string statesGroupName, int revision, IEnumerable<string> existingFilesOfTheSameStatesGroup)
    {
        // An empty group name is rejected the same way as null.
        if (string.IsNullOrEmpty(statesGroupName))
        {
            throw new ArgumentNullException(nameof(statesGroupName));
        }

        string dateText;
        string filePath;

        // Rebuilds the name from the current clock until it is absent from the given list. With
        // millisecond precision, a clash means waiting for the clock to move on. The list must
        // hold paths in this same prefixed form, or Contains never matches.
        do
        {
            DateTime now = LantariaEnvironment.Instance.Now;
            dateText = now.ToString(FILE_NAME_DATE_TIME_FORMAT);

            // Gateway configurations get an extra subfolder named after their configuration
            // identifier; other configurations write directly under the states folder.
            filePath = configurationIdentifier.IsGatewayConfiguration
                ? $"{HdFolders.States}{HdFolders.SeparatorChar}{configurationIdentifier.ConfigurationIdentifier}{HdFolders.SeparatorChar}States_{statesGroupName}_rev_{revision}_{dateText}.bin"
                : $"{HdFolders.States}{HdFolders.SeparatorChar}States_{statesGroupName}_rev_{revision}_{dateText}.bin";
        } while (existingFilesOfTheSameStatesGroup != null && existingFilesOfTheSameStatesGroup.Contains(filePath));

        return filePath;
    }

    public delegate bool FileInformationParser(string fileName, out IHdStatesFileInfo statesFileInfo);

    /// <summary>
    /// Names that fail to parse are logged and skipped rather than thrown, so the result holds only
    /// the parsable files, in the archive's listing order.
    /// </summary>
    protected IEnumerable<IHdStatesFileInfo> GetStatesFiles(IFilesArchive filesArchive, string folder, FileInformationParser standardFileInformationParser)
    {
        var fileNames = filesArchive.GetFilesList(folder);

        var statesFiles = new List<IHdStatesFileInfo>();

        foreach (string fileName in fileNames)
        {
            if (standardFileInformationParser(fileName, out IHdStatesFileInfo fileInfo))
            {
                statesFiles.Add(fileInfo);
            }
            else
            {
                _logger.Error("HdFileStatesParsingError for file: {0}", fileName);
            }
        }

        return statesFiles;
    }

    protected bool TryParseFileInformation(string fileName, Regex regex, out IHdStatesFileInfo statesFileInfo)
    {
        var matches = regex.Matches(fileName);

        // Rejects names with no match or a revision that does not fit an int; a revision of ten or
        // more digits can overflow and fail here.
        if (matches.Count != 1 || matches[0].Groups.Count != 6 || !int.TryParse(matches[0].Groups[2].Value, out int revision))
        {
            statesFileInfo = null;

            return false;
        }

        // Reassembles the three timestamp captures into the yyyyMMdd_HHmmss_fff shape expected by
        // FILE_NAME_DATE_TIME_FORMAT.
        string date = $"{matches[0].Groups[3].Value}_{matches[0].Groups[4].Value}_{matches[0].Groups[5].Value}";

        if (DateTime.TryParseExact(date, FILE_NAME_DATE_TIME_FORMAT, LantariaCultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal, out DateTime dateTime))
        {
            // AssumeUniversal alone returns the value converted to local time; converting back
            // makes the stored time UTC with the same clock values as the file name.
            dateTime = dateTime.ToUniversalTime();

            // The file info keeps the original name as given, including any folder prefix,
            // alongside the parsed group, revision and time.
            statesFileInfo = new HdStatesFileInfo(matches[0].Groups[1].Value, revision, fileName, dateTime);

            return true;
        }

        // Digits can match the pattern yet still form an invalid date, such as month 13; such
        // files are logged and reported as unparsable.
        _logger.Error(
            $"Date {date} could not be parsed with following format: {FILE_NAME_DATE_TIME_FORMAT}, could be related to patch 6.2017.123 where date format has changed after moving the product to production");

        statesFileInfo = null;

        return false;
    }

    private static Guid GetGroupId(StateEntityCacheGroup stateEntityCacheGroup, Guid configurationNodeId, int configurationNodeRevision, out LantariaConfigurationIdentifier configurationIdentifier)
    {
        // The active configuration is tried first; only if the entity is not there is it looked up
        // by the given revision.
        if (!stateEntityCacheGroup.TryGetEntityFromActiveConfiguration(configurationNodeId, out ILantariaStateEntity stateEntity, out configurationIdentifier))
        {
            stateEntity = stateEntityCacheGroup.GetEntity(configurationNodeId, configurationNodeRevision, out configurationIdentifier);
        }

        // Alarm is tested before IMachineState, so an entity matching both is classed as an alarm.
        // Anything matching neither falls into the other-states group.
        if (stateEntity is LantariaAlarmStateEntity)
        {
            return ALARM_STATE_ID;
        }

        return stateEntity is IMachineState ? MACHINE_OPERATING_CONDITION_STATE_ID : OTHER_STATE_ID;
    }
}
