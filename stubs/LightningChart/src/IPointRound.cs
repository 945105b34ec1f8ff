// Stand-in for Arction LightningChart: a point of a round view

namespace Arction.WinForms.Charting
{
	public interface IPointRound
	{
	}
}
