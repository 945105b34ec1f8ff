/*
 * Provides the shared pipeline for copying a folder of .vshda archives into one destination. A
 * subclass's Merge lists the sources with GetAllHdaList, orders them and calls CopyHda for each
 * file. CopyHda upgrades the source if needed and writes its configurations. It then walks the
 * entities of the active configuration and streams their data, events and states through the
 * abstract Write methods. Messages and progress leave through the two events, so listeners must
 * subscribe before Merge is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;

namespace HDAMerger.Mergers;

public abstract class Merger
{
    public delegate void NewLine(string line);

    public delegate void NewDataPercentage(double percent);

    public event NewDataPercentage NewDataPercentageEvent;
    public event NewLine NewLineEvent;

    public abstract bool Merge(string path, string archiveName);

    /// <summary>
    /// Opens each top-level .vshda file only long enough to read CopyRangeFrom, which callers use
    /// as the sort key; subfolders are ignored, and an empty folder yields an empty list.
    /// </summary>
    protected List<(string, DateTime)> GetAllHdaList(string path)
    {
        List<(string, DateTime)> hdaFiles = new List<(string, DateTime)>();
        foreach (string file in Directory.GetFiles(path, "*.vshda",
                                                   SearchOption.TopDirectoryOnly))
        {
            using HdaDataRepository hdaDataRepository = HdaDataRepository.GetHdaDataRepository(
                new HdaDataRepositoryIdentifier(file),
                new DataRepositoryOptions())!;
            hdaFiles.Add((file, hdaDataRepository.GeneralInformationsAccess.CopyRangeFrom));
        }

        return hdaFiles;
    }

    /// <summary>
    /// Returns false only when the source has no active configuration; every other path that
    /// completes returns true.
    /// </summary>
    protected bool CopyHda(string file)
    {
        // A new list is created for each source file, so deduplication in CopyConfiguration covers
        // only this one file.
        List<LantariaConfiguration> configurations = new List<LantariaConfiguration>();
        NewLineEvent?.Invoke($"Copy file : {file}");
        using HdaDataRepository hdaDataRepository =
            HdaDataRepository.GetHdaDataRepository(new HdaDataRepositoryIdentifier(file),
                                                   new DataRepositoryOptions())!;

        if (UpdateVersionIfNeeded(hdaDataRepository))
        {
            LantariaConfiguration? activeConfiguration = CopyConfiguration(hdaDataRepository, configurations);
            if (activeConfiguration is not null)
            {
                IEnumerable<ILantariaEntity> activeEntities = activeConfiguration.GetAllActiveEntities();
                // The count is taken first so each step can report its share of the total; with 4
                // entities, for example, progress goes 25, 50, 75, 100. With no entities the loop
                // never runs, so nothing is divided by zero.
                int                     count          = activeEntities.Count();
                int                     index          = 0;
                foreach (ILantariaEntity activeEntity in activeEntities)
                {
                    index++;
                    NewDataPercentageEvent?.Invoke(index * 100.0 / count);
                    // Entity kinds are tested in this order; an entity that matches none of them
                    // is reported and skipped rather than treated as an error.
                    if (activeEntity is IDataEntity dataEntity)
                    {
                        CopyDataEntity(dataEntity, hdaDataRepository, activeEntity);
                    }
                    else if (activeEntity is ILantariaEventEntity eventEntity)
                    {
                        CopyEvent(eventEntity, hdaDataRepository);
                    }
                    else if (activeEntity is ILantariaStateEntity stateEntity)
                    {
                        CopyState(stateEntity, hdaDataRepository);
                    }
                    else
                    {
                        NewLineEvent?.Invoke($"The {activeEntity.GetType()} is not supported");
                    }
                }
            }
            else
            {
                NewLineEvent?.Invoke("There is no active configuration, nothing is imported");
                return false;
            }
        }

        return true;
    }

    protected abstract void WriteData(ILantariaDataItem                     dataItem);
    protected abstract void WriteEvent(ILantariaEventItem                   eventItem);
    protected abstract void WriteState(ILantariaStateItem                   stateItem);
    protected abstract void WriteConfiguration(LantariaConfiguration lantariaConfiguration);

    protected abstract void CloseDataFile();

    /// <summary>
    /// Copies every data item of one entity. A read or write failure is reported with its stack
    /// trace and ends only this entity, and CloseDataFile still runs afterwards.
    /// </summary>
    private void CopyDataEntity(IDataEntity                     dataEntity,
                                HdaDataRepository dataRepository,
                                ILantariaEntity          activeEntity)
    {
        DataFilter filter = new DataFilter();
        filter.EntityIdentifiers.Add(dataEntity.Identifier);
        ILantariaDataReader reader = dataRepository.DataAccess.GetReader(filter, false, false);
        while (true)
        {
            try
            {
                if (reader.TryRead(out ILantariaDataItem? data))
                {
                    WriteData(data!);
                }
                else
                {
                    break;
                }
            }
            catch (Exception e)
            {
                NewLineEvent?.Invoke(
                    $"Something went wrong when copy the {activeEntity.EntityName} : {e.Message}\n{e.StackTrace}");
                break;
            }
        }

        CloseDataFile();
    }

    /// <summary>
    /// Unlike data copying, event and state copying has no exception handling, so a failure here
    /// propagates out of Merge to its caller.
    /// </summary>
    private void CopyEvent(ILantariaEventEntity                   eventEntity,
                           HdaDataRepository dataRepository)
    {
        EventFilter eventFilter = new EventFilter();
        eventFilter.EntityIdentifiers.Add(eventEntity.Identifier);

        IEventsReader reader = dataRepository.EventsAccess.GetReader(eventFilter, false);
        while (true)
        {
            if (reader.TryRead(out ILantariaEventItem? data))
            {
                WriteEvent(data!);
            }
            else
            {
                return;
            }
        }
    }

    /// <summary>
    /// Mirrors CopyEvent for the state items of one entity.
    /// </summary>
    private void CopyState(ILantariaStateEntity                    stateEntity,
                           HdaDataRepository dataRepository)
    {
        StatesFilter eventFilter = new StatesFilter();
        eventFilter.EntityIdentifiers.Add(stateEntity.Identifier);

        IStatesReader reader = dataRepository.StatesAccess.GetReader(eventFilter, false);
        while (true)
        {
            if (reader.TryRead(out ILantariaStateItem? data))
            {
                WriteState(data!);
            }
            else
            {
                return;
            }
        }
    }

    /// <summary>
    /// Lets subclasses raise NewLineEvent, since C# allows only the declaring class to invoke an
    /// event.
    /// </summary>
    protected void TrigNewLineEvent(string line) => NewLineEvent?.Invoke(line);

    /// <summary>
    /// Returns false only for a file newer than the library supports; an outdated file is upgraded
    /// first, blocking until the updater finishes, before any reading happens.
    /// </summary>
    private bool UpdateVersionIfNeeded(HdaDataRepository dataRepository)
    {
        if (dataRepository.IsUpdateRequired(out _, out bool tooHighVersion))
        {
            dataRepository.GetBackgroundWorkerUpdater().RunAsync().Wait();
        }
        else if (tooHighVersion)
        {
            NewLineEvent?.Invoke("Repository is too recent, can't open file.");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Writes each configuration of the source that is not yet in configurations, then returns the
    /// active one, or null when there is none, which CopyHda treats as nothing to import.
    /// </summary>
    private LantariaConfiguration? CopyConfiguration(HdaDataRepository        dataRepository,
                                                List<LantariaConfiguration> configurations)
    {
        var reader = dataRepository.ConfigurationAccess.GetReader();
        LantariaConfiguration? activeConfiguration = reader.GetActiveConfiguration();
        // Relies on LantariaConfiguration equality so each distinct configuration is written at most
        // once per archive.
        foreach (var configuration in reader.GetConfigurations())
        {
            if (!configurations.Contains(configuration))
            {
                configurations.Add(configuration);
                WriteConfiguration(configuration);
            }
        }

        return activeConfiguration;
    }
}
