namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public const string HDF5_FILE_ACQ_EXTENSION = ".h5";
	}
}
