/*
 * Deletes and recreates the archive's "Temp" directory, then returns a new events files mapping
 * over the archive built with HdfEventsProvider rather than HdEventsProvider.
 */
using ch.AlraBex.Lantaria.DataRepository.Hd;
using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Data.Events;

internal static class HdfEventsFilesMappingTemporaryFactory
{
    public static HdEventsFilesMapping Create(IFilesArchive filesArchive)
    {
        if (filesArchive == null)
        {
            throw new ArgumentNullException(nameof(filesArchive));
        }

        filesArchive.RemoveDirectory("Temp");
        filesArchive.CreateDirectory("Temp");

        return new HdEventsFilesMapping(filesArchive, global::Lantaria.DataRepository.Hd.HdfEventsProvider.Instance);
    }
}
