/*
 * Supplies the analysis-parameters reader and writer over the repository's files archive, both
 * built lazily and sharing one files mapping obtained from HdfAnalysisParametersProvider. The
 * constructor either discards and rebuilds that mapping or builds it only when absent. GetWriter
 * passes the reader from GetReader, so asking for the writer also creates and caches the reader.
 * Dispose disposes the writer, if one was created, and then saves pending mapping modifications.
 */
namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
    using ch.AlraBex.Lantaria.DataRepository.Hd;

    internal sealed class HdfAnalysisParametersAccess : HdAnalysisParametersAccess<IHdfAnalysisParametersReader, IHdfAnalysisParametersWriter>, IHdfAnalysisParametersAccess
    {
        #region Constructors

        /// <summary>
        /// The base constructor runs before _dataRepository is assigned.
        /// </summary>
        public HdfAnalysisParametersAccess(HdfDataRepository dataRepository, bool enforceFilesMappingReset = false) : base(dataRepository)
        {
            _dataRepository = dataRepository;
            if (enforceFilesMappingReset)
            {
                this.ResetAndInitializeFileMappings();
            }
            else
            {
                this.InitializeFileMappingsIfNeeded();
            }
        }
        #endregion

        #region Fields

        private readonly HdfDataRepository _dataRepository;
        private HdfAnalysisParametersReader _analysisParametersReader;
        private HdfAnalysisParametersWriter _analysisParametersWriter;
        private HdAnalysisParametersFilesMapping _filesMapping;

        #endregion

        public override IHdAnalysisParametersFilesMapping FilesMapping => _filesMapping;

        #region

        override public IHdfAnalysisParametersReader GetReader()
        {
            if (_analysisParametersReader == null)
            {
                // Built on first call and reused afterwards, so every caller shares one reader.
                _analysisParametersReader = new HdfAnalysisParametersReader(_dataRepository.FilesArchive, this.FilesMapping);
            }

            return _analysisParametersReader;
        }

        override public IHdfAnalysisParametersWriter GetWriter()
        {
            if (_analysisParametersWriter == null)
            {
                // The writer receives the cached reader, so both work against the same mapping
                // instance.
                _analysisParametersWriter = new HdfAnalysisParametersWriter(_dataRepository.FilesArchive, this.FilesMapping, this.GetReader());
            }

            return _analysisParametersWriter;
        }

        public override void ResetAndInitializeFileMappings()
        {
            _filesMapping = null;
            this.InitializeFileMappingsIfNeeded();
        }

        protected override void InitializeFileMappingsIfNeeded()
        {
           if (_filesMapping == null)
           {
                // Create can return null, for example on a major version mismatch; the field then
                // stays null and a later call tries again.
                _filesMapping = HdfAnalysisParametersProvider.Create(_dataRepository);
           }

        }

        public override void Dispose()
        {
            _analysisParametersWriter?.Dispose();
            // FilesMapping is null when the provider produced no mapping, hence the null check.
            this.FilesMapping?.SaveModifications();
        }

        #endregion
    }
}
