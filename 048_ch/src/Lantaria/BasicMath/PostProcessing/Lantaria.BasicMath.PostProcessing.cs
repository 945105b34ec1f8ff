/*
 * Declares a disposable contract for a post-processing calculator that takes consumed data,
 * reports results through an event carrying a data item, and can be reset. It also defines a plain
 * pair of integers.
 */
using DataCalculatedEventHandler = ch.AlraBex.Lantaria.EventHandler<Lantaria.BasicMath.PostProcessing.IDataCalculator, ch.AlraBex.Lantaria.EventArgs<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem>>;
namespace Lantaria.BasicMath.PostProcessing
{
	internal interface IDataCalculator : System.IDisposable
	{
		/// <summary>
		/// Per the alias above, handlers get the calculator as sender and the calculated data item
		/// wrapped in event args.
		/// </summary>
		event DataCalculatedEventHandler DataCalculated;

		ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity ProvidedDataEntity { get; }

		System.Collections.Generic.IEnumerable<ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataEntityIdentifier> InputDataEntitiesIdentifiers { get; }

		void SetDataProviderController(ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Data.IDataProviderDataEntityController controller);

		void PerformProcessing(ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.IConsumedData consumedData);

		void ResetCalculator();
	}
	/// <summary>
	/// This is a mutable value type, so copies are independent, and both fields are zero when not
	/// set.
	/// </summary>
	internal struct IntPair
	{
		public int First;
		public int Second;
	}
}
