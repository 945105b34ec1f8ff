using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public abstract partial class DataTableDefinition
	{
		public virtual DataType DataType
		{
			get
			{
				Type entityType = EntityType;
				if (entityType == null)
				{
					return DataType.Undefined;
				}
				if (typeof(IScalarDataEntity).IsAssignableFrom(entityType))
				{
					return DataType.Scalar;
				}
				if (typeof(IVectorDataEntity).IsAssignableFrom(entityType))
				{
					return DataType.Vector;
				}
				if (typeof(IPhasorDataEntity).IsAssignableFrom(entityType))
				{
					return DataType.Phasor;
				}
				if (typeof(IFrequencyLineDataEntity).IsAssignableFrom(entityType))
				{
					return DataType.FrequencyLine;
				}
				if (typeof(ISpectrumDataEntity).IsAssignableFrom(entityType))
				{
					return DataType.Spectrum;
				}
				if (typeof(IRotorDataEntity).IsAssignableFrom(entityType))
				{
					return DataType.Rotor;
				}
				if (typeof(IWaveformDataEntity).IsAssignableFrom(entityType))
				{
					return DataType.Waveform;
				}
				if (typeof(IOrbitDataEntity).IsAssignableFrom(entityType))
				{
					return DataType.Orbit;
				}
				return DataType.Undefined;
			}
		}
	}
}
