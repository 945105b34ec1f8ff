namespace ch.AlraBex.Lantaria.Vm600.Core.XnpService
{
	public enum Xmc16Version : byte
	{
		V1 = 1,
		V2 = 2
	}
}
