namespace ch.AlraBex.Lantaria.Configuration.Cm {

	/// <summary>
	/// Some spectrum based functions.
	/// </summary>
	public enum CmSpectrumFunction {

		/// <summary>
		/// The maximum from multiple spectra.
		/// </summary>
		Max,
		/// <summary>
		/// The minimum from multiple spectra.
		/// </summary>
		Min,
		/// <summary>
		/// The average from multiple spectra.
		/// </summary>
		Avg
	}
}
