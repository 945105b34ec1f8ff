namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed partial class StatesTableDefinition
	{
		public string TimestampBeginColumnName => "TimestampBegin";

		public string TimestampEndColumnName => "TimestampEnd";
	}
}
