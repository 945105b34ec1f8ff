namespace ch.AlraBex.Lantaria.Client.Plot;

public enum TypeGroupIndex
{
	Trend = 10,
	Polar = 20,
	Orbit = 30,
	Spectral = 40
}
