using System;

using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Vision
{
	/// <summary>
	/// Object containing the API providing features on the Vision view.
	/// When a document is added or removed, this will affect the Vision view.
	/// </summary>
	public interface IVisionCoreApi
	{
		/// <summary>
		/// Gets the current time range mode for the Vision view.
		/// </summary>
		TimeRangeMode TimeRangeMode { get; set; }

		/// <summary>
		/// Returns <c>true</c> if the underlying data source is connected. Otherwise, returns <c>false</c>.
		/// </summary>
		bool IsDataSourceConnected(IDataInterfaceIdentifier dataInterfaceIdentifier);

		/// <summary>
		/// Adds the data source to the Vision view. If the data source is not connected, it connects the data source.
		/// </summary>
		void AddAndConnectDataSource(IDataInterfaceIdentifier dataInterfaceIdentifier);

		/// <summary>
		/// Adds the a new document of the specified type to the Vision view. Documents opened by the user are
		/// added to the active view. This method has no effect unless the active view of the application is in Vision mode.
		/// It returns the id of the newly added document. If the user closes the document, the content of the returned Id is
		/// emptyGuidId.
		/// </summary>
		public Guid AddDocumentToActiveView(string documentTypeSystemName, string? documentName = null);

		/// <summary>
		/// Removes the document from the active view.
		/// </summary>
		void RemoveDocumentFromActiveView(Guid documentId);

		/// <summary>
		/// Removes all documents from the active view.
		/// </summary>
		void RemoveAllDocumentsFromActiveView();

		/// <summary>
		/// Adds a series to the document.
		/// </summary>
		void AddSeriesToDocument(Guid documentId, ILantariaDataEntityIdentifier dataEntityIdentifier);

		/// <summary>
		/// Removes the series from the document.
		/// </summary>
		void RemoveSeriesFromDocument(Guid documentId, ILantariaDataEntityIdentifier dataEntityIdentifier);

		/// <summary>
		/// Removes all series from the document.
		/// </summary>
		void RemoveAllSeriesFromDocument(Guid documentId);

		/// <summary>
		/// Sets the live data configuration using standard settings for the time range.
		/// </summary>
		void SetTimeRangeLiveDataStandard(Duration duration, int interval);

		/// <summary>
		/// Sets the live data configuration using advanced settings for time range.
		/// </summary>
		void SetTimeRangeLiveDataAdvanced(Duration variableDuration, Duration otherDuration, int variableInterval, int otherInterval);

		/// <summary>
		/// Sets the time range for historical data based on relative settings, which are the duration before the end time.
		/// </summary>
		/// <param name="duration">Specifies the time range duration before the end time.</param>
		void SetTimeRangeHistoricalDataRelative(Duration duration);

		/// <summary>
		/// Start data acquisition.
		/// </summary>
		void StartDataAcquisition();

		/// <summary>
		/// Stop data acquisition.
		/// </summary>
		void StopDataAcquisition();
	}
}
