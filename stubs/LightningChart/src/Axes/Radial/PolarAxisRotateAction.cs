// Stand-in for Arction LightningChart: the rotation of a radial axis by the mouse wheel

namespace Arction.WinForms.Charting.Axes.Radial
{
	public enum PolarAxisRotateAction
	{
		NoRotate
	}
}
