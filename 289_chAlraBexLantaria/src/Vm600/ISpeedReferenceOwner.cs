using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Vm600
{
	public interface ISpeedReferenceOwner
	{
		IScalarDataEntity SpeedReference { get; }
	}
}
