namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
	/// <summary>
	/// Status word used in cu protocol return sequence.
	/// </summary>
	public enum Status: ushort
	{
		/// <summary>
		/// this card was already paired
		/// </summary> 
		AlreadyPaired = 0x1001,
		/// <summary>
		/// This unit is not configured with a set of transducers
		/// acquisition not started
		/// </summary> 
		InvalidConfiguration = 0x1002,
		/// <summary>
		/// This unit was not configured; default transducer configuration
		/// </summary> 
		NotConfigured = 0x1004,
		/// <summary>
		/// it SCP acquisition was not started
		/// </summary> 
		AcquisitionNotStarted = 0x1005,
		/// <summary>
		/// Unable to pair with the requested card  explicit
		/// </summary> 
		NotPaired = 0x1006,


		/// <summary>
		/// Data not available (filter value, transducer OK)
		/// </summary> 
		DataNotAvailable = 0x2001
	}
}
