using System.Collections.Generic;
using System.IO;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.DataRepository.Hd;

internal class HdAlarmEventsFileV2Counter : HdEventsFileReader
{
    private static readonly long _numberOfReadBytes = HdAlarmEventsFileV2Reader.RowSize - 48;

    private readonly SeverityConstraint _severityConstraint;

    protected override int RowSize => HdAlarmEventsFileV2Reader.RowSize;

    public HdAlarmEventsFileV2Counter(IEnumerable<IHdFileMapping> fileMappings, IFilesLock filesLock, IFilesArchive filesArchive, IEnumerable<TimeRange> timeRanges,
        IEnumerable<ILantariaEventEntityIdentifier> eventsToRetrieve, params IEventFilterConstraint[] filterConstraints)
        : base(fileMappings, filesArchive, filesLock, timeRanges, eventsToRetrieve, filterConstraints)
    {
        _severityConstraint = filterConstraints.OfType<SeverityConstraint>().FirstOrDefault();
    }

    protected override bool FilterAndGoToEndOfRow()
    {
        if (_severityConstraint == null)
        {
            CurrentBinaryReader.BaseStream.Seek(_numberOfReadBytes, SeekOrigin.Current);
            PositionInFile += _numberOfReadBytes;
            return true;
        }
        long rowStart = CurrentBinaryReader.BaseStream.Position;
        bool parsed = HdAlarmEventsFileV2Reader.TryParseRow(CurrentBinaryReader, out _, out _, out _, out SeverityLevel severityLevelTo);
        CurrentBinaryReader.BaseStream.Position = rowStart + _numberOfReadBytes;
        PositionInFile += _numberOfReadBytes;
        return parsed && _severityConstraint.Levels.Any(l => l.Equals(severityLevelTo, true));
    }
}
