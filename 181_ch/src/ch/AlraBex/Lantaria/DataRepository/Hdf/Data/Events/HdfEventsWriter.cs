/*
 * Writes events through the HdEventsWriter base and only decides where new events files go. The
 * new path comes from HdEventsProvider, which receives the configuration, event type and revision
 * along with the paths already mapped for that revision.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Data.Events;

/// <summary>
/// A class that can write data into HD data files.
/// </summary>
internal class HdfEventsWriter : HdEventsWriter, IHdfEventsWriter
{
    public HdfEventsWriter(IFilesArchive filesArchive, IFilesLocker<EventLockIdentifier> filesLocker, IHdEventsFilesMapping eventsFilesMapping, EventEntityCacheGroup eventEntityCacheGroup,
                                IHdEventsFileOptions eventsFileOptions)
        : base(filesArchive, filesLocker, eventsFilesMapping, eventEntityCacheGroup, eventsFileOptions)
    {
    }

    protected override string GetNewEventsFilePath(LantariaConfigurationIdentifier configurationIdentifier, LantariaEventType eventType, int revision, out string variableSizeDataFilePath)
    {
        // Distinct passes a repeated path only once; for example, two mappings sharing one file
        // path hand that path over a single time. The variable-size file path comes back through
        // the out parameter.
        return HdEventsProvider.Instance.GetNewEventsFilesPath(configurationIdentifier, eventType, revision, EventsFilesMapping.GetFilesMapping(revision).Select(m => m.FilePath).Distinct(), out variableSizeDataFilePath);
    }
}
