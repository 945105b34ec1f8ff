using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public class CalculatedSizeActionBar : XtraUserControl
	{
		#region Fields
		private bool _isResizingActionBar;
		#endregion

		#region Methods
		internal void ChangeSizeOfContainer(XtraUserControl actionBar, TableLayoutPanel container)
		{
			// BeginInvoke needs a created handle. The flag stops a nested size change from
			// queueing another resize.
			if (!container.IsHandleCreated || _isResizingActionBar) return;

			// calculate the new size of the container control with given parameters
			int width = actionBar.Width + container.Margin.Top + container.Margin.Bottom;
			int height = actionBar.Height + container.Margin.Left + container.Margin.Right;

			// invoke the change to let all actions be handled normally
			container.BeginInvoke(new Action(() =>
			{
				try
				{
					// The flag is set only while the size is assigned, and finally clears it even
					// if the assignment throws.
					_isResizingActionBar = true;
					container.Size = new System.Drawing.Size(width, height);
				}
				finally
				{
					_isResizingActionBar = false;
				}
			}));
		}
		#endregion
	}
}
