/*
 * Declares the contract for a disposable connection to a historical data server: callers connect,
 * query historical data synchronously or by request id, and are notified through events of
 * arriving data items, connection loss and recovery, and configuration changes.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Server;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.OpcHda.Server;

public interface IServerController : IDisposable {
	event EventHandler<IServerController, HistoricalItemReceivedEventArgs<ILantariaDataItem>>? HistoricalDataItemReceived;
	event EventHandler? ConnectionLost;
	event EventHandler? ConnectionRecovered;
	event EventHandler? ConfigurationChanged;
	LantariaConfiguration GetActiveConfiguration();
	/// <summary>
	/// The out flag reports whether maxNumValues capped the returned list.
	/// </summary>
	List<ILantariaDataItem> GetHistoricalData(DateTime startTime, DateTime endTime, ILantariaDataEntityIdentifier dataEntityIdentifier, int maxNumValues, bool mostRecentFirst, out bool maxNumValuesReached);
	IEnumerable<ILantariaDataItem> GetHistoricalDataNearTimestamp(DateTime timestamp, ILantariaDataEntityIdentifier dataEntityIdentifier);
	/// <summary>
	/// Returns nothing; the caller-chosen requestId is the key that CancelRequest later takes.
	/// </summary>
	void GetHistoricalDataAsync(Guid requestId, DateTime startTime, DateTime endTime, IEnumerable<ILantariaDataEntityIdentifier> dataEntityIdentifiers, int maxNumValues, bool mostRecentFirst);
	void CancelRequest(Guid requestId);
	ServerIdentifier ServerIdentifier { get; }
	bool TryConnect();
	void Disconnect();
}
