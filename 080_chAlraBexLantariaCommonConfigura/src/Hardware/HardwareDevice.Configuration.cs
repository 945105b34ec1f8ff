namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
	public abstract partial class HardwareDevice
	{
		public LantariaConfiguration Configuration => Parent as LantariaConfiguration;
	}
}
