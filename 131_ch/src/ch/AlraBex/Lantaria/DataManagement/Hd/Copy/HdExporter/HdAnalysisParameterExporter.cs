/*
 * Exports an HD repository's analysis parameters one type per call, each as its own transferable
 * package. The type-to-identifier map acts as a work queue. Each Export takes an entry, removes
 * it, reads all parameters of that type through a shared reader, and wraps them with the
 * repository's configuration identifier. Callers alternate CanExport and Export until CanExport
 * returns false. The reader is created on the first Export and released after the last entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.DataManagement.Hd.Copy.TransferablePackage;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd.Copy.HdExporter
{
    /// <summary>
    /// HD concrete <see cref="IHdExporter"/> implementation for analysis parameters.
    /// </summary>
    public class HdAnalysisParameterExporter : IHdExporter
    {
        private readonly IHdDataRepository _repository;

        /// <summary>
        /// Entries are removed as they are exported, so each type is exported at most once per
        /// instance.
        /// </summary>
        private readonly Dictionary<AnalysisParameterType, DataRepositoryContentIdentifier> _analysisParameters = new Dictionary<AnalysisParameterType, DataRepositoryContentIdentifier>
        {
            {AnalysisParameterType.CartesianPair, StandardDataRepositoryContentIdentifierProvider.CartesianPairAnalysisParameterDataRepositoryContentIdentifier},
            {AnalysisParameterType.FrequencyLine, StandardDataRepositoryContentIdentifierProvider.FrequencyLineAnalysisParameterDataRepositoryContentIdentifier},
            {AnalysisParameterType.Orbit, StandardDataRepositoryContentIdentifierProvider.OrbitAnalysisParameterDataRepositoryContentIdentifier},
            {AnalysisParameterType.Phasor, StandardDataRepositoryContentIdentifierProvider.PhasorAnalysisParameterDataRepositoryContentIdentifier},
            {AnalysisParameterType.Scalar, StandardDataRepositoryContentIdentifierProvider.ScalarAnalysisParameterDataRepositoryContentIdentifier},
            {AnalysisParameterType.Spectrum, StandardDataRepositoryContentIdentifierProvider.SpectrumAnalysisParameterDataRepositoryContentIdentifier },
            {AnalysisParameterType.Vector, StandardDataRepositoryContentIdentifierProvider.VectorAnalysisParameterDataRepositoryContentIdentifier},
            {AnalysisParameterType.Waveform, StandardDataRepositoryContentIdentifierProvider.WaveformAnalysisParameterDataRepositoryContentIdentifier}
        };
        /// <summary>
        /// Set only in the constructor: the number of map entries when the repository supports
        /// reading analysis parameters, otherwise 0.
        /// </summary>
        public int DataTypesToExportCount { get; }

        private IAnalysisParametersReader _analysisParametersReader;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HdAnalysisParameterExporter"/> class.
        /// </summary>
        /// <param name="repository">the HD repository</param>
        public HdAnalysisParameterExporter(IHdDataRepository repository)
        {
            _repository = repository ?? throw new ArgumentNullException(nameof(repository));

            if (repository.AnalysisParametersAccess.SupportsRead)
            {
                DataTypesToExportCount += _analysisParameters.Count;
            }
        }

        #endregion

        #region IExporter

        public bool CanExport()
        {
            return _analysisParameters.Any();
        }

        public HdTransferablePackage Export()
        {
            // First throws InvalidOperationException on an empty map, so Export must only be
            // called while CanExport returns true. The entry is removed before reading, so a
            // failed read still consumes that type.
            var currentAnalysisParameter = _analysisParameters.First();
            _analysisParameters.Remove(currentAnalysisParameter.Key);

            if (_analysisParametersReader == null)
            {

                // Created lazily and reused for every remaining type, so only one reader is opened
                // per export run.
                _analysisParametersReader = _repository.AnalysisParametersAccess.GetReader();
            }

            var analysisParameters = _analysisParametersReader.ReadAll(currentAnalysisParameter.Key);

            var analysisParameterTransferablePackage = new HdAnalysisParameterTransferablePackage(currentAnalysisParameter.Value, analysisParameters, _repository.GeneralInformationsAccess.ConfigurationIdentifier);
            // A single package carries every parameter of its type, so each package is flagged as
            // the last one for that type.
            analysisParameterTransferablePackage.FlagAsLastPackage();

            if (!_analysisParameters.Any())
            {
                // After the final type the reader reference is dropped; a later Export would throw
                // from First before reaching it.
                _analysisParametersReader = null;
            }

            return analysisParameterTransferablePackage;
        }

        #endregion

        #region IDisposable
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
