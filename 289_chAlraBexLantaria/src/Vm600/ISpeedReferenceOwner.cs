namespace ch.AlraBex.Lantaria.Vm600
{
	public interface ISpeedReferenceOwner
	{
	}
}
