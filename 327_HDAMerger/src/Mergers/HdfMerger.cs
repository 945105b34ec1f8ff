/*
 * Merges all .vshda archives in a folder into a .vshdf repository placed in a subfolder named
 * after the archive, copying the sources in order of their copy-range start. It reuses the base
 * class's copy logic and only supplies writers. Unlike the .vshda variant, it never flushes
 * explicitly; the repository is disposed once all files are copied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;

namespace HDAMerger.Mergers;

public class HdfMerger : Merger
{
    private IDataRepository _hdfDataRepository;
    private string _path = string.Empty;

    public override bool Merge(string path, string archiveName)
    {
        _path = path;
        TrigNewLineEvent("Starting reading HDAs");
        bool                     known        = false;
        List<(string, DateTime)> hdaFileNames = GetAllHdaList(path);

        // The target lives in path/archiveName/, outside the top-level *.vshda search, so the loop
        // below needs no destination filter.
        _hdfDataRepository = HdfDataRepository.CreateDataRepository(
            new HdfDataRepositoryIdentifier(Path.Combine(_path, archiveName, $"{archiveName}.vshdf")),
            new DataRepositoryOptions(), false);

        foreach (string file in hdaFileNames.OrderBy(t => t.Item2)
                                            .Select(t => t.Item1))
        {
            known = CopyHda(file);
        }

        _hdfDataRepository?.Dispose();
        return known;
    }

    protected override void WriteData(ILantariaDataItem dataItem)
    {
        using var writer = _hdfDataRepository.DataAccess.GetWriter(false);
        writer.Write(dataItem);
    }

    protected override void WriteEvent(ILantariaEventItem eventItem)
    {
        using var writer = _hdfDataRepository.EventsAccess.GetWriter(false);
        writer.Insert(eventItem);
    }

    protected override void WriteState(ILantariaStateItem stateItem)
    {
        using var writer = _hdfDataRepository.StatesAccess.GetWriter(false);
        writer.Insert(stateItem);
    }

    protected override void WriteConfiguration(LantariaConfiguration configuration)
    {
        // No ForceFlush follows here, unlike in the .vshda merger.
        _hdfDataRepository.ConfigurationAccess.GetWriter().WriteConfiguration(configuration);
    }

    protected override void CloseDataFile()
    {
        //we don't close
    }
}
