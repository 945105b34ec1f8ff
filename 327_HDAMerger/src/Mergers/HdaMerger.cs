/*
 * Merges every .vshda archive in a folder into one new .vshda file in that same folder, copying
 * the sources oldest first by their copy-range start. The base class drives the reading and calls
 * the Write overrides here. Each override opens a short-lived writer on the shared destination
 * repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace HDAMerger.Mergers;

public class HdaMerger : Merger
{
    private IDataRepository _hdaDataRepository;
    private string          _destinationFile;

    public override bool Merge(string path, string archiveName)
    {
        // Built from the same path argument that GetAllHdaList uses, so the string comparison
        // below matches the destination if a file of that name already sits in the folder, and the
        // file is not copied into itself.
        _destinationFile = Path.Combine(path, $"{archiveName}.vshda");
        TrigNewLineEvent("Starting reading HDAs");
        bool                     known        = false;
        List<(string, DateTime)> hdaFileNames = GetAllHdaList(path);
        _hdaDataRepository = HdaDataRepository.CreateNewDataRepository(
            new HdaDataRepositoryIdentifier(_destinationFile), new DataRepositoryOptions());
        foreach (string file in hdaFileNames.Where(t => t.Item1 != _destinationFile)
                                            .OrderBy(t => t.Item2)
                                            .Select(t => t.Item1))
        {
            known = CopyHda(file);
        }

        _hdaDataRepository?.Dispose();
        return known;
    }

    protected override void WriteData(ILantariaDataItem dataItem)
    {
        using var writer = _hdaDataRepository.DataAccess.GetWriter(false);
        writer.Write(dataItem);
    }

    protected override void WriteEvent(ILantariaEventItem eventItem)
    {
        using var writer = _hdaDataRepository.EventsAccess.GetWriter(false);
        writer.Insert(eventItem);
    }

    protected override void WriteState(ILantariaStateItem stateItem)
    {
        using var writer = _hdaDataRepository.StatesAccess.GetWriter(false);
        writer.Insert(stateItem);
    }

    protected override void WriteConfiguration(LantariaConfiguration configuration)
    {
        _hdaDataRepository.ConfigurationAccess.GetWriter().WriteConfiguration(configuration);
        // Configurations are flushed as soon as they are written, while data items are flushed
        // only when CloseDataFile runs after each data entity.
        _hdaDataRepository.ForceFlush();
    }

    protected override void CloseDataFile()
    {
        // The base class calls this after each data entity is copied, so data is flushed once per
        // entity rather than once per item.
        _hdaDataRepository.ForceFlush();
    }
}
