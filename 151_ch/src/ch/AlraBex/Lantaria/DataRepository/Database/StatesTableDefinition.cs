using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed partial class StatesTableDefinition : TableDefinition
	{
		public static StatesTableDefinition Instance { get; } = new StatesTableDefinition();

		public override string TableName => "LantariaStates";

		public override string IdColumnName => "ConfigurationNodeId";

		public override string RevisionColumnName => "ConfigurationNodeRevision";

		public override Type EntityType => typeof(ILantariaStateEntity);

		private StatesTableDefinition()
		{
		}
	}
}
