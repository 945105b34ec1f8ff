using System;
namespace ch.AlraBex.Lantaria.Data.Cm {

	/// <summary>
	/// Values are combinable bits, so a single result can carry several quality problems at once.
	/// </summary>
	[Flags]
	public enum DataFlags : uint {

		/// <summary>
		/// Means no quality problem was detected.
		/// </summary>
		None = 0x00U,

		/// <summary>
		/// Some input data were missing for the calculation. (e.g. spectra)
		/// </summary>
		MissingInputData = 0x01U,

		/// <summary>
		/// Calculation could not be performed.
		/// </summary>
		CalculationFailure = 0x02U,

		/// <summary>
		/// Some input data were bad. (e.g Rotational speed of spectra was 0 /unlimited)
		/// </summary>
		BadInputData = 0x04U,

		/// <summary>
		/// Some input data were not trustworthy. (e.g. combined 2 spectra have different sampling settings)
		/// </summary>
		UncertainInputData = 0x08U,

		/// <summary>
		/// Speed is not equal for the input spectra.
		/// </summary>
		SpeedNotEqualsOnInputData = 0x10U,

		/// <summary>
		///Sampling settings are not equal for the inputspectra
		/// </summary>
		SamplingSettingsNotEqualsOnInputData = 0x20U,

		/// <summary>
		///Number of Lines is not equal for the input spectra
		/// </summary>
		LineCountNotEqualsOnInputData = 0x40U,

		/// <summary>
		/// At least one resulting value is out of range and has been set to NV (as Not-a-Number). The bit is set to allow the GUI to display a warning in such case.
		/// The GUI can show a message, when the bit is set, that some values are out of scale and therefore have not a valid number.
		/// Doing this can prevent that the data might be compared or analyzed and a wrong interpretation might be performed.
		/// </summary>
		OutOfScale = 0x10000000U,
	}
}
