namespace ch.AlraBex.Lantaria.Opc.Common
{
	public static class OpcClientHelper
	{
		public const string ProcessingBlockCsvHeaderVersion = "Version";

		public const string ProcessingBlockCsvHeaderDate = "Date";

		public const string ProcessingBlockCsvHeaderRevIteration = "Revision";

		public const string ProcessingBlockCsvHeaderComputer = "Computer";
	}
}
