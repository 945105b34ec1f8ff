namespace ch.AlraBex.Lantaria.DataManagement.Common
{
	public sealed partial class CompressionOptions
	{
		public string CompressFileExtension => ".zip";
	}
}
