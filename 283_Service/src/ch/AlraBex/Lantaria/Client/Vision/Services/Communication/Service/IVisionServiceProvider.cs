/*
 * Contract for driving a vision client from outside: creating projects, connecting data sources,
 * managing the active view's documents and their series, setting time ranges, starting and
 * stopping acquisition, and controlling window state.
 */
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition;
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition.Enumerations;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Service
{
	public interface IVisionServiceProvider
	{
        TimeRangeMode TimeRangeMode { get; set; }
        bool CreateNewProject(IEnumerable<IDataInterfaceIdentifier> dataInterfaceIdentifiers, string projectName);
		bool IsDataSourceConnected(IDataInterfaceIdentifier dataInterfaceIdentifier);
		void AddAndConnectDataSource(IDataInterfaceIdentifier dataInterfaceIdentifier);
		DocumentInfo[] GetActiveViewDocuments();
		/// <summary>
		/// The returned Guid identifies the new document for the series and removal calls that take
		/// a documentId; documentName may be omitted.
		/// </summary>
		Guid AddDocumentToActiveView(string documentTypeSystemName, string documentName = null);
		void RemoveDocumentFromActiveView(Guid documentId);
		void RemoveAllDocumentsFromActiveView();
		void AddSeriesToDocument(Guid documentId, ILantariaDataEntityIdentifier seriesDataIdentifier);
		void RemoveSeriesFromDocument(Guid documentId, ILantariaDataEntityIdentifier seriesDataIdentifier);
		void RemoveAllSeriesFromDocument(Guid documentId);
		/// <summary>
		/// Three setters cover the live standard, live advanced and relative historical ranges; the
		/// advanced one takes separate durations and intervals for variable and other data.
		/// </summary>
		void SetTimeRangeLiveDataStandard(Duration duration, int interval);
		void SetTimeRangeLiveDataAdvanced(Duration variableDuration, Duration otherDuration, int variableInterval, int otherInterval);
		void SetTimeRangeHistoricalDataRelative(Duration duration);
		void StartDataAcquisition();
		void StopDataAcquisition();
		void SetToolWindowVisibleState(string toolWindowSystemName, ToolWindowVisibleState visibleState);
		void BringApplicationToFront();
	}
}
