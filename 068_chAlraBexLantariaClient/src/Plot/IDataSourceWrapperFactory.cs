/*
 * Factory contract: gives a rank, tests whether an entity applies, and builds a data source
 * wrapper for it.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    internal interface IDataSourceWrapperFactory
    {
        int Rank { get; }

        bool IsApplicable(ILantariaEntity entity);

        ISeriesDocumentModelDataSourceWrapper GetInstance(ILantariaEntity entity);
    }
}
