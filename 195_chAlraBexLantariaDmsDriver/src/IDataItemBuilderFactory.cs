using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Dms.Driver
{
	public interface IDataItemBuilderFactory
	{
		bool IsApplicable(IDmsStaticDataEntity dataEntity);

		DataItemBuilder CreateDataItemBuilder(IDmsStaticDataEntity dataEntity, uint[] references);
	}
}
