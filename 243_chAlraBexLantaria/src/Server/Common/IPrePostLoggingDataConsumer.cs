using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common
{
	/// <summary>
	/// Allows to obtain IDataConsumerEntityController given the parameters.
	/// </summary>
	public interface IPrePostLoggingDataConsumer
	{
		/// <summary>
		/// Gets the consumer entity controller.
		/// </summary>
		/// <param name="dataProvider">The data provider that will process the data.</param>
		/// <param name="dataEntityIdentifier">The entity for which the data will be processed.</param>
		/// <param name="dataCreationFlag">If true the entity controller will process pre logging values, otherwise it will process post processing values.</param>
		/// <returns>The IDataConsumerEntityController on which to send the Request data to process the prepost or postprocess data.</returns>
		IDataConsumerEntityController GetConsumerEntityController( IDataProvider dataProvider,
                                                                   ILantariaDataEntityIdentifier dataEntityIdentifier,
                                                                   DataCreationFlag dataCreationFlag );
    }
}
