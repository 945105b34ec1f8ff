/*
 * Line patterns for geometry borders, with None placed after all dash and dot styles.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic.Geometry
{
	public enum MimicGeometryComponentBorderStyle
	{
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot,
		None
	}
}
