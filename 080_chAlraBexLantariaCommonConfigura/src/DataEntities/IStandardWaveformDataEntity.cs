namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public interface IStandardWaveformDataEntity : IWaveformDataEntity
{
}
