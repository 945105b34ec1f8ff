namespace ch.AlraBex.Lantaria.Configuration.Cm {

	/// <summary>
	/// Interface for a CM aggregated value.
	/// </summary>
	public interface ICmAggregatedValueDataEntity {

			/// <summary>
	/// Gets the full display value of the parameter if use custom full is true.
	/// </summary>
	/// <value>
	/// The custom full display value.
	/// </value>
	PhysicalValue CustomMinFullDisplayValue { get; set; }
	/// <summary>
	/// Gets the full display value of the parameter if use custom full is true.
	/// </summary>
	/// <value>
	/// The custom full display value.
	/// </value>
	PhysicalValue CustomMaxFullDisplayValue { get; set; }
	/// <summary>
	/// When true, the custom min and max full display values are used instead of the defaults.
	/// </summary>
	bool UseCustomFullDisplayValues { get; set; }
	}
}
