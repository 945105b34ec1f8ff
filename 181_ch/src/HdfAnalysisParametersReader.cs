/*
 * Reads analysis parameters from the Hdf files archive through the given files mapping, using the
 * shared HdfFilesLocker instance for AnalysisParameterLockIdentifier, which the writer uses as
 * well.
 */
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

internal class HdfAnalysisParametersReader : ch.AlraBex.Lantaria.DataRepository.Hd.HdAnalysisParametersReader, ch.AlraBex.Lantaria.DataRepository.Hdf.IHdfAnalysisParametersReader
{
	public HdfAnalysisParametersReader(ch.AlraBex.Lantaria.DataRepository.Hd.IFilesArchive filesArchive, ch.AlraBex.Lantaria.DataRepository.Hd.IHdAnalysisParametersFilesMapping analysisParametersFilesMapping) : base(filesArchive, HdfFilesLocker<AnalysisParameterLockIdentifier>.Instance, analysisParametersFilesMapping)
	{
	}
}
