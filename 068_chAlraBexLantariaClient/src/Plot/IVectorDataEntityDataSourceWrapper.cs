namespace ch.AlraBex.Lantaria.Client.Plot;

public interface IVectorDataEntityDataSourceWrapper
{
	PhysicalQuantity AmplitudePhysicalQuantity { get; }

	PhysicalQuantity PhasePhysicalQuantity { get; }
}
