/*
 * Holds the settings of a data copy job and turns them into display summaries. Destination options
 * and the copy definition are not protobuf members themselves; they travel as zipped byte arrays
 * through the ForSerialization properties, whose setters rebuild the objects. The destination
 * options carry a back-reference to this job, which the DestinationOptions setter moves on each
 * assignment. PopulateFrom fills an automatic job from offline storage settings.
 * GetOptionGroupSummaries reads SourceOptions, DestinationOptions and CopyDefinition, plus
 * ReadConfiguration when flagging is on, so these must be set before summaries are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy;

[ProtoContract]
public class CopyDataManagementJobOptions : IDataManagementJobOptions
{
    /// <summary>
    /// Used both to join labels and as the trailing text trimmed from the data-type list.
    /// </summary>
    private const string COMMA_SEPARATOR = ", ";
    private DataCopyDestinationOptions _destinationOptions;
    /// <summary>
    /// A fixed ten-minute period. PopulateFrom uses it as the threshold for switching on
    /// incremental copy and also writes it into the copy definition as the incremental period.
    /// </summary>
    private readonly TimeSpan _incrementalPeriod = TimeSpan.FromMinutes(10);

    // For protobuf deserialization
    private CopyDataManagementJobOptions()
    {
        // TriggerType is not serialized, so a deserialized instance starts as Manual. This
        // constructor creates no copy definition, because the CopyDefinitionForSerialization
        // setter supplies one.
        TriggerType = CopyJobTriggerType.Manual;
    }

    public CopyDataManagementJobOptions(CopyJobTriggerType triggerType)
    {
        TriggerType = triggerType;

        CopyDefinition = new CopyDefinition();
    }

    [ProtoMember(1)]
    public DataRepositorySourceOptions SourceOptions { get; set; }

    [ProtoIgnore]
    public DataCopyDestinationOptions DestinationOptions
    {
        get => _destinationOptions;

        set
        {
            // Detaches the previous destination options so they no longer point at this job. The
            // new value is then attached. Assigning the same object again ends with it still
            // attached.
            if (_destinationOptions != null) _destinationOptions.DataCopyOptions = null;

            _destinationOptions = value;

            if (_destinationOptions != null) _destinationOptions.DataCopyOptions = this;
        }
    }

    [ProtoMember(2)]
    public byte[] DestinationOptionsForSerialization
    {
        // Packs the destination options for protobuf field 2. The setter unpacks them through
        // DestinationOptions, so the back-reference is restored on load.
        get => DestinationOptions.ToZippedBinary();
        set => DestinationOptions = value.FromZippedBinary<DataCopyDestinationOptions>();
    }

    [ProtoIgnore]
    public CopyDefinition CopyDefinition { get; set; }

    [ProtoMember(3)]
    public byte[] CopyDefinitionForSerialization
    {
        // Same zipped round trip for the copy definition in protobuf field 3.
        get => CopyDefinition.ToZippedBinary();
        set => CopyDefinition = value.FromZippedBinary<CopyDefinition>();
    }

    [ProtoMember(4)]
    public bool IsServerRunningRequired { get; set; }

    /// <summary>
    /// Read from the destination options, so they must be set first.
    /// </summary>
    public DateTime ExecutionTime => DestinationOptions.ExecutionTime;

    [ProtoIgnore]
    public LantariaConfiguration ReadConfiguration { get; set; }

    [ProtoIgnore]
    public CopyJobTriggerType TriggerType { get; set; }

    /// <summary>
    /// Leaves a fresh, empty copy definition rather than null. Setting DestinationOptions to null
    /// also detaches the old destination from this job. TriggerType, IsServerRunningRequired and
    /// ReadConfiguration keep their values.
    /// </summary>
    public void Clear()
    {
        SourceOptions = null;

        DestinationOptions = null;

        CopyDefinition = new CopyDefinition();
    }

    public void PopulateFrom(OfflineDataStorage offlineDataStorage, DataRepositorySourceOptions dataCopySourceOptions,
        DataCopyDestinationOptions dataCopyDestinationOptions)
    {
        if (offlineDataStorage == null)
            throw new ArgumentNullException(nameof(offlineDataStorage));

        // Incremental copy is turned on only when the data file span exceeds ten minutes. For
        // example, one hour gives true, while exactly ten minutes gives false.
        var incrementalCopy = offlineDataStorage.DataFileTimeSpan > _incrementalPeriod;

        TriggerType = CopyJobTriggerType.Automatic;

        var selectionOptions = offlineDataStorage.DataSelectionOptions;

        // The time range copies the last span equal to the data file span, with aligned periods.
        // The data types and node selection come straight from the storage's selection options.
        CopyDefinition = new CopyDefinition
        {
            ConfigurationNodesToCopy = selectionOptions.SelectedDataEntities.ToList<IConfigurationNode>(),
            ConfigurationOnly = false,
            ConfigurationView = selectionOptions.SelectedConfigurationView,
            CopyAlarmsAndEvents = selectionOptions.AlarmsAndEventsSelected,
            CopyOrbits = selectionOptions.OrbitsSelected,
            CopySpectra = selectionOptions.SpectraSelected,
            CopyVariables = selectionOptions.VariablesSelected,
            CopyWaveforms = selectionOptions.WaveformsSelected,
            IncrementalCopy = incrementalCopy,
            IncrementalCopyPeriod = _incrementalPeriod,
            OnlySelectedDataEntities = selectionOptions.OnlySelectedDataEntities,
            TimeRangeOptions = new TimeRangeOptions
            {
                AlignRelativeTimePeriods = true,
                TimeRangeOption = TimeRangeOption.LastXDuration,
                LastXValue = offlineDataStorage.DataFileTimeSpan
            }
        };

        // Copies the values into the reduction options of the new definition instead of replacing
        // that object.
        CopyDefinition.DataReductionOptions.CopyFrom(offlineDataStorage.DataReductionOptions);

        // The argument checks run after TriggerType and CopyDefinition have already been replaced.
        // A null destination leaves SourceOptions untouched. A null source throws after the
        // destination has already been assigned.
        DestinationOptions = dataCopyDestinationOptions ??
                             throw new ArgumentNullException(nameof(dataCopyDestinationOptions));

        SourceOptions = dataCopySourceOptions ?? throw new ArgumentNullException(nameof(dataCopySourceOptions));
    }

    /// <summary>
    /// Returns eight groups in a fixed order: source, destination, data types, time range,
    /// incremental copy, reduction, output and flagging.
    /// </summary>
    public IEnumerable<OptionGroupSummary> GetOptionGroupSummaries()
    {
        var dataSourceOptionGroupSummary = new OptionGroupSummary
        {
            GroupTitle = Properties.Resources.DataRepositoryOperationsOptions_Data_repository,
            Options = new List<string>
            {
                Properties.Resources.DataRepositoryOperationsOptions_File__ +
                SourceOptions.SourceDataRepositoryIdentifier.StartFilePath
            }
        };

        var destinationOptionsGroupSummary = new OptionGroupSummary
        {
            GroupTitle = Properties.Resources.DataRepositoryOperationsOptions_Destination,
            Options = new List<string>
            {
                Properties.Resources.DataRepositoryOperationsOptions_Name__ +
                DestinationOptions.DestinationDataRepositoryFilename,
                Properties.Resources.DataRepositoryOperationsOptions_Location__ +
                DestinationOptions.DataRepositoryFolder,
                Properties.Resources.DataRepositoryOperationsOptions_Destination_filename__ +
                GetDestinationDataRepositorySource()
            }
        };

        var dataTypeOptionsGroupSummary = new OptionGroupSummary
        {
            GroupTitle = Properties.Resources.DataRepositoryCopyOptions_Data_type_options
        };

        // The data-type line has three cases. Configuration-only is shown as such. Having no
        // selected nodes lists the enabled data types. Otherwise, selected versus total counts are
        // shown.
        if (CopyDefinition.ConfigurationOnly)
        {
            dataTypeOptionsGroupSummary.Options = new List<string>
            {
                Properties.Resources.DataRepositoryCopyOptions_ConfigurationOnly
            };
        }
        else if (CopyDefinition.ConfigurationNodesToCopy == null ||
                 CopyDefinition.ConfigurationNodesToCopy.Any() == false)
        {
            // Each enabled type adds its label plus the separator, and TrimEnd drops the final
            // separator. For example, variables and orbits enabled give "Variables, Orbits". All
            // types disabled give an empty line.
            dataTypeOptionsGroupSummary.Options = new List<string>
            {
                ((CopyDefinition.CopyVariables
                    ? Properties.Resources.DataRepositoryCopyOptions_Variables + COMMA_SEPARATOR
                    : string.Empty) +
                (CopyDefinition.CopySpectra
                    ? Properties.Resources.DataRepositoryCopyOptions_Spectra + COMMA_SEPARATOR
                    : string.Empty) +
                (CopyDefinition.CopyOrbits
                    ? Properties.Resources.DataRepositoryCopyOptions_Orbits + COMMA_SEPARATOR
                    : string.Empty) +
                (CopyDefinition.CopyWaveforms
                    ? Properties.Resources.DataRepositoryCopyOptions_Waveforms + COMMA_SEPARATOR
                    : string.Empty) +
                (CopyDefinition.CopyAlarmsAndEvents
                    ? Properties.Resources.DataRepositoryCopyOptions_Alarms_and_events + COMMA_SEPARATOR
                    : string.Empty))
                .TrimEnd(COMMA_SEPARATOR)
            };
        }
        else
        {
            // The number of selected nodes and the total entity count fill the two placeholders of
            // the resource format.
            dataTypeOptionsGroupSummary.Options = new List<string>
            {
                string.Format(Properties.Resources.DataRepositoryCopyOptions_ItemsSelected,
                    CopyDefinition.ConfigurationNodesToCopy.ToList().Count,
                    CopyDefinition.TotalDataEntitiesCount)
            };
        }

        // Shows Yes for any roll mode other than None. The size and duration details are appended
        // after it.
        var maxKeptSourceDataRepositoryFilesOptions =
            Properties.Resources.DataRepositoryCopyOptions_Limit_number_of_kept_output_files__ +
            (DestinationOptions.RollFileOptions.RollFileMode != RollFileMode.None
                ? Properties.Resources.DataRepositoryOperationsOptions_Yes
                : Properties.Resources.DataRepositoryOperationsOptions_No);

        // Records whether a size limit was appended. For example, with 500 MB the text gains ",
        // 500 MB", and a duration limit after it then shows only ", ...". A duration alone of 7.5
        // days is formatted by "d' days'" as ", 7 days max".
        var iGoAfterMaxSizeOne = false;

        // Get the value for the max size kept
        if ((DestinationOptions.RollFileOptions.RollFileMode & RollFileMode.Size) == RollFileMode.Size)
        {
            maxKeptSourceDataRepositoryFilesOptions += ", " + DestinationOptions.RollFileOptions.MaxKeptSize +
                                                       " MB";
            iGoAfterMaxSizeOne = true;
        }

        // Get the value for the max duration kept
        if ((DestinationOptions.RollFileOptions.RollFileMode & RollFileMode.Duration) ==
            RollFileMode.Duration)
            maxKeptSourceDataRepositoryFilesOptions += iGoAfterMaxSizeOne
                ? ", ..."
                : ", " + DestinationOptions.RollFileOptions.MaxKeptDuration.ToString(@"d' days'") + " max";

        // Each file name line shows the log or summary file name only when that file is enabled;
        // otherwise it shows the not-applicable text.
        var outputOptionsGroupSummary = new OptionGroupSummary
        {
            GroupTitle = Properties.Resources.DataRepositoryCopyOptions_Output_options,
            Options = new List<string>
            {
                Properties.Resources.DataRepositoryOperationsOptions_Create_log_report_file__ +
                (DestinationOptions.CreateLogReportFile
                    ? Properties.Resources.DataRepositoryOperationsOptions_Yes
                    : Properties.Resources.DataRepositoryOperationsOptions_No),

                Properties.Resources.DataRepositoryOperationsOptions_File__ +
                (DestinationOptions.CreateLogReportFile
                    ? DestinationOptions.GetLogReportFilename(false, true)
                    : Properties.Resources.DataRepositoryOperationsOptions_NA),

                Properties.Resources.DataRepositoryOperationsOptions_Create_summary_file__ +
                (DestinationOptions.CreateSummaryFile
                    ? Properties.Resources.DataRepositoryOperationsOptions_Yes
                    : Properties.Resources.DataRepositoryOperationsOptions_No),

                Properties.Resources.DataRepositoryOperationsOptions_File__ +
                (DestinationOptions.CreateSummaryFile
                    ? DestinationOptions.GetSummaryFilename(false, true)
                    : Properties.Resources.DataRepositoryOperationsOptions_NA),

                DestinationOptions.GetSummaryOutputOptions(),

                maxKeptSourceDataRepositoryFilesOptions
            }
        };

        // Severity names are resolved through ReadConfiguration.Root, so ReadConfiguration must be
        // set whenever ShouldFlag is true. The names are joined with the comma separator.
        var flagOutputOptionsGroupSummary = new OptionGroupSummary
        {
            GroupTitle = Properties.Resources.DataRepositoryCopyOptions_FlagOutput_options,
            Options = new List<string>
            {
                DestinationOptions.FlaggingOptions.ShouldFlag
                    ? string.Format(
                        Properties.Resources.DataRepositoryCopyOptions_FlagOutput_options_Flag,
                        string.Join(COMMA_SEPARATOR, DestinationOptions.FlaggingOptions.Severities
                            .Select(severity => ReadConfiguration.Root.GetSeverityName(severity, false))))
                    : Properties.Resources.DataRepositoryCopyOptions_FlagOutput_options_Do_not_flag
            }
        };

        // Shows the reduction description and interval only when ReduceData is true.
        var reductionSummary = new OptionGroupSummary
        {
            GroupTitle = Properties.Resources.SummaryPage_DataReductionTitle,
            Options = new List<string>
            {
                CopyDefinition.DataReductionOptions.ReduceData
                    ? string.Format(Properties.Resources.DataReduction_OptionsDescription,
                        CopyDefinition.DataReductionOptions.GetLocalizedReductionDescription(),
                        CopyDefinition.DataReductionOptions.ReductionInterval.ToLocalizedString())
                    : Properties.Resources.NotApplicable
            }
        };

        // The final argument tells the helper whether data, not only configuration, is being
        // copied.
        var timeOptionsSummary = OptionsSummaryHelper.GetTimeOptionsSummary(
            CopyDefinition.TimeRangeOptions,
            Properties.Resources.DataRepositoryCopyOptions_Copy_all,
            Properties.Resources.DataRepositoryCopyOptions_Copy_last_,
            Properties.Resources.DataRepositoryCopyOptions_Copy_this_,
            Properties.Resources.DataRepositoryCopyOptions_Copy_from__,
            Properties.Resources.DataRepositoryCopyOptions_Copy_to__,
            !CopyDefinition.ConfigurationOnly);

        // The period is shown as a Duration only when incremental copy is on; otherwise the
        // not-applicable text appears.
        var incrementalCopySummary = new OptionGroupSummary
        {
            GroupTitle = Properties.Resources.SummaryPage_IncrementalCopyTitle,
            Options = new List<string>
            {
                Properties.Resources.SummaryPage_IncrementalCopyEnabled + " " +
                (CopyDefinition.IncrementalCopy
                    ? Properties.Resources.SummaryPage_IncrementalCopyEnabledYes
                    : Properties.Resources.SummaryPage_IncrementalCopyEnabledNo),
                Properties.Resources.SummaryPage_IncrementalCopyPeriod + " " +
                (CopyDefinition.IncrementalCopy
                    ? Duration.FromTimeSpan(CopyDefinition.IncrementalCopyPeriod).ToString()
                    : Properties.Resources.SummaryPage_IncrementalCopyPeriodNA)
            }
        };

        return new List<OptionGroupSummary>
        {
            dataSourceOptionGroupSummary,
            destinationOptionsGroupSummary,
            dataTypeOptionsGroupSummary,
            timeOptionsSummary,
            incrementalCopySummary,
            reductionSummary,
            outputOptionsGroupSummary,
            flagOutputOptionsGroupSummary
        };
    }

    /// <summary>
    /// Stores the time on the destination options, where ExecutionTime reads it back.
    /// </summary>
    public void SetExecutionTime(DateTime executionTime)
    {
        DestinationOptions.SetExecutionTime(executionTime);
    }

    /// <summary>
    /// Discards the out value and turns a null filename into an empty string. The summary calls
    /// this with the default false, so any timestamp placeholder stays in the displayed name.
    /// </summary>
    private string GetDestinationDataRepositorySource(bool replaceTimestampPlaceholder = false)
    {
        return DestinationOptions.GetDestinationDataRepositoryFilename(out _, replaceTimestampPlaceholder) ??
               string.Empty;
    }
}
