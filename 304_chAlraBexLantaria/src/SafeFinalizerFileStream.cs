using System;
using System.IO;

namespace ch.AlraBex.Lantaria
{
	public partial class SafeFinalizerFileStream : FileStream
	{
		public SafeFinalizerFileStream(string path, FileMode mode)
			: base(path, mode)
		{
			TrackOpenedStream();
		}

		public SafeFinalizerFileStream(string path, FileMode mode, FileAccess access)
			: base(path, mode, access)
		{
			TrackOpenedStream();
		}

		public SafeFinalizerFileStream(string path, FileMode mode, FileAccess access, FileShare share)
			: base(path, mode, access, share)
		{
			TrackOpenedStream();
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				UntrackOpenedStream();
				base.Dispose(disposing);
			}
			catch (Exception) when (!disposing)
			{
			}
		}
	}
}
