using ch.AlraBex.Lantaria.Configuration.BasicMath;

namespace ch.AlraBex.Lantaria.DataRepository.Database.BasicMath
{
	public sealed class BasicMathScalarDataTableDefinition : ColumnsDataTableDefinition
	{
		public static BasicMathScalarDataTableDefinition Instance { get; } = new BasicMathScalarDataTableDefinition();

		public override string TableName => "DataValuesBasicMathScalar";

		public override Type EntityType => typeof(ScalarDataEntity);

		private BasicMathScalarDataTableDefinition()
			: base(
				new DataTableColumn("Timestamp", typeof(DateTime)),
				new DataTableColumn("Id", typeof(int)),
				new DataTableColumn("Revision", typeof(int)),
				new DataTableColumn("Value", typeof(float)),
				new DataTableColumn("SeverityLevel", typeof(byte)),
				new DataTableColumn("Flags", typeof(uint)))
		{
		}
	}
}
