namespace ch.AlraBex.Lantaria.Common.Windows.ServiceTools
{
	public enum ServiceCmdLineAction
	{
		Run,
		Install,
		Uninstall,
		Start,
		Stop,
		Help
	}
}
