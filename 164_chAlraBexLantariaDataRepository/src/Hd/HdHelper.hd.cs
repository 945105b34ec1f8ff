namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public static partial class HdHelper
	{
		public const int GuidBinarySize = 16;

		public const int DateTimeBinarySize = sizeof(long);
	}
}
