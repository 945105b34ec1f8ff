namespace ch.AlraBex.Lantaria.Common.Configuration;

public enum DataType
{
	Undefined,
	Scalar,
	Vector,
	Phasor,
	FrequencyLine,
	Cartesian,
	Spectrum,
	Waveform,
	Orbit,
	Event,
	State,
	Rotor,
	WaveformPoint,
	GeneralInformations
}
