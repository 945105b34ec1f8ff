/*
 * Exposes three shared content identifiers for demodulation spectrum, waveform and scalar data,
 * each built once at type initialization from a fixed Guid, a resource string and a boolean flag.
 */
using System;

using ch.AlraBex.Lantaria.DataRepository.Demodulation.Properties;

namespace ch.AlraBex.Lantaria.DataRepository.Demodulation
{
	/// <summary>
	/// Provides identifier for data repository content elements
	/// </summary>
	public class DemodulationDataRepositoryContentIdentifierProvider
	{
		/// <summary>
		/// The Guid is a literal, so this identifier keeps the same value on every run; editing it
		/// produces a different identifier.
		/// </summary>
		public static readonly DataRepositoryContentIdentifier SpectrumDataRepositoryContentIdentifier = 
			new DataRepositoryContentIdentifier(
				new Guid("FA52D0CB-ED47-412c-A55B-44B4A56C08DA"), 
				Properties.Resources.DataRepositoryContent_DemodulationSpectrumData, true);

		/// <summary>
		/// Passes true for the flag, as the spectrum identifier does.
		/// </summary>
		public static readonly DataRepositoryContentIdentifier WaveformDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(
				new Guid("a65b2aaa-626b-469d-9721-af2fc60d27e9"),
				Properties.Resources.DataRepositoryContent_DemodulationWaveformData, true);

		/// <summary>
		/// Unlike the other two identifiers, this one passes false for the flag.
		/// </summary>
		public static readonly DataRepositoryContentIdentifier ScalarDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(
				new Guid("7cb5a7c2-2300-46bd-ad16-5d2b27401079"),
				Properties.Resources.DataRepositoryContent_DemodulationScalarData, false);
	}
}
