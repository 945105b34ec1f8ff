// Stand-in for Arction LightningChart: the arguments of a finished rendering

namespace Arction.WinForms.Charting
{
	public class AfterRenderingEventArgs : EventArgs
	{
	}
}
