namespace ch.AlraBex.Lantaria.Configuration.Hydro;

public static class MathF
{
	public const float PI = 3.14159265f;
}
