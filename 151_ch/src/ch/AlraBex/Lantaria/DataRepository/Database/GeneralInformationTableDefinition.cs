namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed partial class GeneralInformationTableDefinition
	{
		public static GeneralInformationTableDefinition Instance { get; } = new GeneralInformationTableDefinition();

		public string TableName => "GeneralInformation";

		private GeneralInformationTableDefinition()
		{
		}
	}
}
