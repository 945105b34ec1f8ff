// Stand-in for Arction LightningChart: the material of 3D objects

namespace Arction.WinForms.Charting
{
	public class Material3D
	{
		public Color AmbientColor { get; set; } = Color.Black;

		public Color DiffuseColor { get; set; } = Color.Gray;

		public Color SpecularColor { get; set; } = Color.White;

		public float SpecularPower { get; set; }
	}
}
