/*
 * Holds the identifiers of the package's validation messages and registers the resource manager
 * for their texts.
 */
using System;
using System.Resources;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Demodulation
{
	public static class DemodulationValidationResultMessageProvider
	{
		public static readonly Guid InvalidFullDisplayRange;
		public static readonly Guid ProcessingBlockMustBeInFixedFrequency;
		public static readonly Guid InputWaveformBandwidthTooLow;
		public static readonly Guid SpeedReferenceNotNull;
		public static readonly Guid DemodulationSpectrumEnabled;
		public static readonly Guid ExtractionNameNotUnique;

		/// <summary>
		/// Runs once, before the first use of any member, so the identifiers are set and the
		/// resources registered before anything reads them.
		/// </summary>
		static DemodulationValidationResultMessageProvider()
		{
			InvalidFullDisplayRange = new Guid("B4667887-84EA-477C-AB54-3DB96BADBE82");
			ProcessingBlockMustBeInFixedFrequency = new Guid("98a1a552-e9d3-4555-8ac8-189c3dc6f9b2");
			InputWaveformBandwidthTooLow = new Guid("52807023-99be-4ed3-b51d-5058bf48f8c7");
			SpeedReferenceNotNull = new Guid("c0501c00-54de-4ef1-8fc6-d63a382d6d8c");
			DemodulationSpectrumEnabled = new Guid("7F55FB63-BA77-468A-8440-479176E97951");
			ExtractionNameNotUnique = new Guid("BA2E9E88-DA1F-4DC1-AF7D-9D5EEC16AC68");
			LantariaResourceHelper.RegisterResourceProvider("D23C7FD6-726B-4129-9C60-6762143D8E49", new ResourceManager(typeof(DemodulationValidationResultMessageProvider)));
		}

		/// <summary>
		/// Has no body; calling it forces the static constructor to run, and that constructor does
		/// the registration.
		/// </summary>
		public static void Register()
		{
		}
	}
}
