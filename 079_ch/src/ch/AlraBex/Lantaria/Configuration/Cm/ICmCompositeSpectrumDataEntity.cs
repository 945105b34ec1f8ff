using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Cm {

	/// <summary>
	/// Data entity which derives from spectrum which can compose multiple spectra to one.
	/// using optional spectrum functions.
	/// </summary>
	public interface ICmCompositeSpectrumDataEntity {

		/// <summary>
		/// Gets the composite functions.
		/// </summary>
		/// <value>
		/// The composite functions.
		/// </value>
		IEnumerable<CmSpectrumFunction> CompositeFunctions { get; }
	}
}
