// Stand-in for Arction LightningChart: the base of the chart objects that take part in mouse interaction
using System.Windows.Forms;

namespace Arction.WinForms.Charting
{
	public abstract class ChartNode
	{
		public bool Visible { get; set; } = true;

		public Highlight Highlight { get; set; }

		public bool AllowUserInteraction { get; set; } = true;

		public bool IsDisposed { get; private set; }

		public event MouseEventHandler MouseClick;

		public event MouseEventHandler MouseDown;

		public event MouseEventHandler MouseUp;

		public event MouseEventHandler MouseOverOn;

		public event MouseEventHandler MouseOverOff;

		protected internal void OnMouseClick(MouseEventArgs e)
		{
			MouseClick?.Invoke(this, e);
		}

		protected internal void OnMouseDown(MouseEventArgs e)
		{
			MouseDown?.Invoke(this, e);
		}

		protected internal void OnMouseUp(MouseEventArgs e)
		{
			MouseUp?.Invoke(this, e);
		}

		protected internal void OnMouseOverOn(MouseEventArgs e)
		{
			MouseOverOn?.Invoke(this, e);
		}

		protected internal void OnMouseOverOff(MouseEventArgs e)
		{
			MouseOverOff?.Invoke(this, e);
		}

		public bool Dispose()
		{
			if (IsDisposed)
			{
				return false;
			}
			IsDisposed = true;
			OnDisposed();
			return true;
		}

		protected virtual void OnDisposed()
		{
		}
	}
}
