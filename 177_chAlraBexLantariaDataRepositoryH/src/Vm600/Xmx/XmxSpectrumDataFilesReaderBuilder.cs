/*
 * Gives the generic reader builder its two factories for spectrum data. One creates an
 * XmxSpectrumDataFilesReader for full reads, and the other creates an
 * XmxSpectrumDataCounterFilesReader.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;


using ch.AlraBex.Lantaria.DataRepository.Hd.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;

internal sealed class XmxSpectrumDataFilesReaderBuilder : HdDataFilesReaderBuilder<IXmxSpectrumDataEntity>
{
    #region Properties

    /// <summary>
    /// Passes every argument, including the header-only flag and the stream mode, through to the
    /// reader unchanged.
    /// </summary>
    protected override DataFileReaderConstructor ReaderConstructor
    {
        get;
    }
        = (fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints) =>
            new XmxSpectrumDataFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, entity, entityCache, timeRanges, headerOnly, streamMode, filterConstraints);

    /// <summary>
    /// The counter factory receives no entity, cache, header-only flag or stream mode, only the
    /// file, time-range and filter arguments.
    /// </summary>
    protected override DataFileCounterConstructor CounterConstructor
    {
        get;
    }
    = (fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints) =>
        new XmxSpectrumDataCounterFilesReader(fileMappings, filesArchive, filesLock, fileHeaderInformation, timeRanges, filterConstraints);

    #endregion Properties
}
