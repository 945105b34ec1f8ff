namespace ch.AlraBex.Lantaria
{
	public partial class SafeFinalizerFileStream
	{
		public bool IsFileStreamSane
		{
			get
			{
				return !SafeFileHandle.IsInvalid && !SafeFileHandle.IsClosed && (CanRead || CanWrite);
			}
		}
	}
}
