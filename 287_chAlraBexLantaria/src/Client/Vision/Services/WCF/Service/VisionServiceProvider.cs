/*
 * Adapts the service contract to two Vision APIs. Time range, data source, document, series and
 * acquisition calls go to the core API. Project creation, activation-history lookup, tool window
 * visibility and bringing the application forward go to the WinForms API. Most members pass
 * arguments and results through unchanged. The time range mode is translated in both directions
 * between the contract enumeration and the core API's own one, and the active documents are
 * projected into DocumentInfo values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition;
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Definition.Enumerations;
using ch.AlraBex.Lantaria.Client.Vision.Services.Communication.Service;

namespace ch.AlraBex.Lantaria.Client.Vision.Services.WCF.Service
{
	internal class VisionServiceProvider : IVisionServiceProvider
	{
		/// <summary>
		/// Target for the time range, data source, document, series and acquisition calls.
		/// </summary>
		private readonly IVisionCoreApi _visionCoreApi;

		/// <summary>
		/// Target for project creation, activation-history lookup, tool window and application
		/// focus calls.
		/// </summary>
		private readonly IVisionWinformApi _visionWinformApi;


		/// <summary>
		/// Both dependencies are checked here, so a missing one fails with ArgumentNullException at
		/// construction rather than at the first forwarded call.
		/// </summary>
		internal VisionServiceProvider(IVisionCoreApi visionCoreApi, IVisionWinformApi visionWinformApi)
		{
			_visionCoreApi = visionCoreApi ?? throw new ArgumentNullException(nameof(visionCoreApi));
			_visionWinformApi = visionWinformApi ?? throw new ArgumentNullException(nameof(visionWinformApi));
		}


		public TimeRangeMode TimeRangeMode
		{
			get
			{
				switch (_visionCoreApi.TimeRangeMode)
				{
					case TimeRange.TimeRangeMode.LiveData:
						return TimeRangeMode.LiveData;

					// The core API's machine operating conditions mode appears under the contract
					// name for machine states. The setter maps it back the same way, so a round
					// trip keeps the value.
					case TimeRange.TimeRangeMode.HistoricalDataBasedOnMachineOperatingConditions:
						return TimeRangeMode.HistoricalDataBasedOnMachineStates;

					case TimeRange.TimeRangeMode.HistoricalDataBasedOnAlarm:
						return TimeRangeMode.HistoricalDataBasedOnAlarm;

					case TimeRange.TimeRangeMode.HistoricalDataBasedOnCustomConfiguration:
						return TimeRangeMode.HistoricalDataBasedOnCustomConfiguration;


					// A core value without a contract counterpart is rejected rather than cast, so
					// the getter returns only the four mapped modes.
					default:
						throw new NotSupportedException($"Time range mode is not supported: {_visionCoreApi.TimeRangeMode}");
				}
			}
			set
			{
				switch (value)
				{
					case TimeRangeMode.LiveData:
						_visionCoreApi.TimeRangeMode = TimeRange.TimeRangeMode.LiveData;
						break;

					case TimeRangeMode.HistoricalDataBasedOnMachineStates:
						_visionCoreApi.TimeRangeMode = TimeRange.TimeRangeMode.HistoricalDataBasedOnMachineOperatingConditions;
						break;

					case TimeRangeMode.HistoricalDataBasedOnAlarm:
						_visionCoreApi.TimeRangeMode = TimeRange.TimeRangeMode.HistoricalDataBasedOnAlarm;
						break;

					case TimeRangeMode.HistoricalDataBasedOnCustomConfiguration:
						_visionCoreApi.TimeRangeMode = TimeRange.TimeRangeMode.HistoricalDataBasedOnCustomConfiguration;
						break;


					// An unmapped contract value, such as an integer cast to the enum, throws
					// before the core API is changed.
					default:
						throw new NotSupportedException($"Time range mode is not supported: {value}");
				}
			}
		}


		public bool CreateNewProject(IEnumerable<IDataInterfaceIdentifier> dataInterfaceIdentifiers, String projectName)
		{
			return _visionWinformApi.CreateNewProject(dataInterfaceIdentifiers, projectName);
		}


		public Boolean IsDataSourceConnected(IDataInterfaceIdentifier dataInterfaceIdentifier)
		{
			return _visionCoreApi.IsDataSourceConnected(dataInterfaceIdentifier);
		}


		public void AddAndConnectDataSource(IDataInterfaceIdentifier dataInterfaceIdentifier)
		{
			_visionCoreApi.AddAndConnectDataSource(dataInterfaceIdentifier);
		}


		public DocumentInfo[] GetActiveViewDocuments()
		{
			// Keeps the activation-history order and copies each entry's id, name and type system
			// name into an array built at call time.
			return _visionWinformApi.GetActiveViewDocumentsFromActivationHistory()
									.Select(d => new DocumentInfo(d.Id, d.Name, d.Type.SystemName))
									.ToArray();
		}


		/// <summary>
		/// A null name is passed on as is. The returned id is what the series and removal methods
		/// take.
		/// </summary>
		public Guid AddDocumentToActiveView(String documentTypeSystemName, String documentName = null)
		{
			return _visionCoreApi.AddDocumentToActiveView(documentTypeSystemName, documentName);
		}


		public void RemoveDocumentFromActiveView(Guid documentId)
		{
			_visionCoreApi.RemoveDocumentFromActiveView(documentId);
		}


		public void RemoveAllDocumentsFromActiveView()
		{
			_visionCoreApi.RemoveAllDocumentsFromActiveView();
		}


		public void AddSeriesToDocument(Guid documentId, ILantariaDataEntityIdentifier dataEntityIdentifier)
		{
			_visionCoreApi.AddSeriesToDocument(documentId, dataEntityIdentifier);
		}


		public void RemoveSeriesFromDocument(Guid documentId, ILantariaDataEntityIdentifier dataEntityIdentifier)
		{
			_visionCoreApi.RemoveSeriesFromDocument(documentId, dataEntityIdentifier);
		}


		public void RemoveAllSeriesFromDocument(Guid documentId)
		{
			_visionCoreApi.RemoveAllSeriesFromDocument(documentId);
		}


		public void SetTimeRangeLiveDataStandard(Duration duration, Int32 interval)
		{
			_visionCoreApi.SetTimeRangeLiveDataStandard(duration, interval);
		}


		public void SetTimeRangeLiveDataAdvanced(Duration variableDuration, Duration otherDuration, Int32 variableInterval, Int32 otherInterval)
		{
			_visionCoreApi.SetTimeRangeLiveDataAdvanced(variableDuration, otherDuration, variableInterval, otherInterval);
		}


		public void SetTimeRangeHistoricalDataRelative(Duration duration)
		{
			_visionCoreApi.SetTimeRangeHistoricalDataRelative(duration);
		}


		public void StartDataAcquisition()
		{
			_visionCoreApi.StartDataAcquisition();
		}


		public void StopDataAcquisition()
		{
			_visionCoreApi.StopDataAcquisition();
		}


		public void SetToolWindowVisibleState(String toolWindowSystemName, ToolWindowVisibleState visibleState)
		{
			_visionWinformApi.SetToolWindowVisibleState(toolWindowSystemName, visibleState);
		}


		public void BringApplicationToFront()
		{
			_visionWinformApi.BringApplicationToFront();
		}
	}
}
