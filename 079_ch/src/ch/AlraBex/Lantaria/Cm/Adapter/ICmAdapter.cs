using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.Cm.Adapter {

	/// <summary>
	/// Adapter for Combustion Monitoring Application.
	/// </summary>
	public interface ICmAdapter {

		/// <summary>
		/// Identifies the package this adapter belongs to.
		/// </summary>
		PackageIdentifier PackageIdentifier { get; }

		/// <summary>
		/// Returns the available input spectra for CM based on the Lantaria configuration.
		/// </summary>
		IEnumerable<ISpectrumDataEntity> GetAvailableInputSpectrumDataEntities( ICymeDorConfiguration configuration );

		/// <summary>
		/// Extracts the frequency domain extraction info.
		/// </summary>
		/// <param name="spectrum">The spectrum.</param>
		IEnumerable<FrequencyDomainExtractionInfo> GetFrequencyDomainExtractionInfo(ISpectrumDataEntity spectrum);

		/// <summary>
		/// Returns bandpeaks with computed values for the given spectrum.
		/// </summary>
		IEnumerable<CmBandDataEntityWrapper> GetBandPeakDataEntities( LantariaConfiguration configuration, SamplingMode samplingMode );

		/// <summary>
		/// Returns true if the entity is a CM Band peak.
		/// </summary>
		bool IsBandPeak( IFrequencyLineDataEntity entity );

		/// <summary>
		/// Returns a matching band peak for a band and a spectrum.
		/// </summary>
		IStaticDataEntity GetMatchingBandPeak( CmBand band, ISpectrumDataEntity spectrum );

		/// <summary>
		/// Tries to get a wrapped bandpeak.
		/// </summary>
		bool TryGetWrappedBandPeakDataEntity( IFrequencyLineDataEntity entity, out CmBandDataEntityWrapper wrapper );

		/// <summary>
		/// Returns copy of the sampling settings.
		/// </summary>
		ISamplingSettings GetSamplingSettings( ISpectrumDataEntity entity );
	}
}
