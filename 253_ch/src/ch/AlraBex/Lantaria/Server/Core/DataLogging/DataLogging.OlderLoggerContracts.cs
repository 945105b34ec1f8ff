using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataLogging;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Core.DataLogging
{
	/// <summary>
	/// Contract for every recorder; it is disposable, so the owner must dispose it when the
	/// recorder is no longer used.
	/// </summary>
	internal interface IDataLogger : IDisposable
	{
		/// <summary>
		/// Raised when the recorder asks for recording before and after an event.
		/// </summary>
		event EventHandler<PrePostLoggingRequestEventArgs> PrePostLoggingRequested;

		/// <summary>
		/// Checks the incoming data and adds what this recorder wants recorded to the given result.
		/// </summary>
		void Evaluate(IConsumedData consumedData, DataLoggingEvaluationResult dataToLog);
		/// <summary>
		/// Controllers that consume data, grouped by the entity they belong to.
		/// </summary>
		Dictionary<ILantariaEntityIdentifier, List<IDataConsumerEntityController>> ConsumedEntityControllers { get; }

		/// <summary>
		/// Gets the ID of the logger.
		/// </summary>
		int Id { get; }

		/// <summary>
		/// Gets or sets if the logger wants to log data.
		/// </summary>
		/// <value><c>true</c> if the logger wants to log data; otherwise, <c>false</c>.</value>
		bool LogData { get; set; }

		/// <summary>
		/// Gets the name of the instance.
		/// </summary>
		/// <value>The name of the instance.</value>
		string Name { get; }
	}

	internal interface IDataStorageLogger : IDataLogger
	{
		DataStorageRule DataStorageRule { get; }
	}

	internal interface IEventStorageLogger : IDataLogger
	{
		EventsStorageRule EventsStorageRule { get; }
	}
}
