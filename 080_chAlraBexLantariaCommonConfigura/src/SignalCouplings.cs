namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public static class SignalCouplings
	{
		public static readonly SignalCoupling[] AcSignalCouplings = new SignalCoupling[2]
		{
			SignalCoupling.ACVelocity,
			SignalCoupling.ACAccelerationCustomDynamics
		};
	}
}
