/*
 * Waveform data entity that also exposes a DirectDataQueryMode.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public interface IDirectWaveformDataEntity : IWaveformDataEntity
{
    DirectDataQueryMode QueryMode { get; }
}
