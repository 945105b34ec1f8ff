using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot;

public interface ISeriesDocumentModelDataSourceWrapperFactory
{
	int Rank { get; }

	bool IsApplicable(ILantariaEntity entity);

	ISeriesDocumentModelDataSourceWrapper GetInstance(ILantariaEntity entity);
}
