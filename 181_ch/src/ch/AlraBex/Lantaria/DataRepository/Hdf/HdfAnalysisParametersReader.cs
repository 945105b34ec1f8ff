/*
 * Analysis-parameters reader over the given archive and mapping, using the shared HdfFilesLocker
 * instance for AnalysisParameterLockIdentifier and inheriting all other behaviour from
 * HdAnalysisParametersReader.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    using ch.AlraBex.Lantaria.DataRepository.Hd;
    using ch.AlraBex.Lantaria.DataRepository.Hd.Common;

    internal class HdfAnalysisParametersReader : HdAnalysisParametersReader, IHdfAnalysisParametersReader
    {
        public HdfAnalysisParametersReader(IFilesArchive filesArchive, IHdAnalysisParametersFilesMapping analysisParametersFilesMapping) : base(filesArchive, HdfFilesLocker<AnalysisParameterLockIdentifier>.Instance, analysisParametersFilesMapping)
        {
        }
    }
}
