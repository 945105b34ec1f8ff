// Stand-in for DevExpress.XtraBars: disposing a bar takes it out of its manager
using System;

namespace DevExpress.XtraBars
{
	public partial class Bar : IDisposable
	{
		public bool IsDisposed { get; private set; }

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (IsDisposed)
			{
				return;
			}
			IsDisposed = true;
			if (disposing && Manager != null)
			{
				((System.Collections.IList)Manager.Bars).Remove(this);
			}
		}
	}
}
