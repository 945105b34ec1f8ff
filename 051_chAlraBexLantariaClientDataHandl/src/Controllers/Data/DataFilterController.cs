/*
 * Routes data-item filtering to a sub-controller chosen by the filter's time-range mode. The
 * historical and live sub-controllers both write into one shared DataItemSet.
 * UpdateAccordingToNewFilter validates the filter, brings the set's entities in line with it and
 * swaps the sub-controller when the mode changes; ApplyAccordingToNewFilter then hands the filter
 * down. Synchronous loading and counting, start/stop and cancel calls are forwarded under SyncLock
 * and throw InvalidOperationException while no sub-controller exists. Decimation information
 * reported when historical loading finishes is stored per entity identifier and cleared whenever a
 * new filter is applied.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Data
{
	public class DataFilterController : FilterController<DataFilter, ILantariaDataItem>, IDisposable
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(DataFilterController));

		/// <summary>
		/// Set by ActivateItemsLoading and cleared by DeactivateItemsLoading, so the
		/// ActiveConfiguration setter knows whether to stop and then restart asynchronous loading.
		/// </summary>
		private bool m_itemsLoadingActivated;

		private readonly IDataHandlingDataProvider m_dataProvider;
		private ISubDataFilterController m_subController = null;
		private LantariaConfiguration m_activeConfiguration;

		private readonly DataItemSet m_dataItemSet = new DataItemSet();
		/// <summary>
		/// Keyed by entity identifier, so a later report for the same entity replaces the earlier
		/// one; entries are removed together with their entity in UpdateAccordingToNewFilter.
		/// </summary>
		private readonly Dictionary<ILantariaDataEntityIdentifier, DecimationInformation> m_decimationInformation;

		public IEnumerable<DecimationInformation> DecimationInformation
		{
			get
			{
				lock (SyncLock)
				{
					// Copied inside the lock so callers enumerate a snapshot that later updates
					// cannot change.
					return m_decimationInformation.Values.ToArray();
				}
			}
		}

		public IDataItemSet DataItemSet => m_dataItemSet;

		public override bool IsCountingSupported
		{
			get
			{
				// Throws InvalidOperationException until a filter has produced a sub-controller.
				CheckFilterSet();
				return m_subController.IsCountingSupported;
			}
		}

		/// <summary>
		/// This configuration is set to all sub controllers.
		/// </summary>
		public LantariaConfiguration ActiveConfiguration
		{
			get => m_activeConfiguration;
			// Order matters: stop loading, pass the configuration down, rebuild the item set from
			// the filter's entities, then restart loading only if it was running before.
			set
			{
				lock (SyncLock)
				{
					m_activeConfiguration = value;

					var loadedItemsBeforeReset = m_itemsLoadingActivated;
					//Stop asynchronous item loading to prevent overwriting the set configuration
					if (loadedItemsBeforeReset)
					{
						m_subController?.StopLoadItemsAsync();
					}

					m_subController?.SetConfiguration(m_activeConfiguration);
					m_dataItemSet.Clear();
					if (Filter != null)
					{
						Filter.SetConfiguration(m_activeConfiguration);

						if (Filter.DataEntitiesCriterion.DataEntities.Any())
						{
							m_dataItemSet.AddEntities(Filter.DataEntitiesCriterion.DataEntities);
						}
					}

					//Start asynchronous item loading
					if (loadedItemsBeforeReset)
					{
						m_subController?.StartLoadItemsAsync();
					}
				}
			}
		}

		/// <summary>
		/// Only stored here; this class does not read it.
		/// </summary>
		public bool IsSmartLoading { get; }


		public DataFilterController(IDataHandlingDataProvider dataProvider, bool isSmartLoading)
		{
			if (dataProvider == null)
			{
				throw new ArgumentNullException(nameof(dataProvider));
			}

			m_dataProvider = dataProvider;
			IsSmartLoading = isSmartLoading;

			m_decimationInformation = new Dictionary<ILantariaDataEntityIdentifier, DecimationInformation>();
		}

		public void Dispose()
		{
			lock (SyncLock)
			{
				m_subController?.Dispose();
			}
		}

		public override void CancelRunningFilter()
		{
			lock (SyncLock)
			{
				//The filter has to be set before we may cancel a running filter
				CheckFilterSet();

				m_subController.CancelItemsLoading();
			}
		}

		public void HandleDataInterfaceRecovered()
		{
			ApplyFilter(true);
		}

		public void ClearDecimationInformation()
		{
			lock (SyncLock)
			{
				m_decimationInformation.Clear();
			}
		}

		protected override ILantariaDataItem[] LoadItemsSync()
		{
			lock (SyncLock)
			{
				CheckFilterSet();

				return m_subController.LoadItemsSync();
			}
		}

		protected override long CountItemsSync()
		{
			lock (SyncLock)
			{
				CheckFilterSet();

				return m_subController.CountItemsSync();
			}
		}

		protected override void ActivateItemsLoading()
		{
			lock (SyncLock)
			{
				m_itemsLoadingActivated = true;
				CheckFilterSet();

				m_subController.StartLoadItemsAsync();
			}
		}

		protected override void DeactivateItemsLoading()
		{
			lock (SyncLock)
			{
				m_itemsLoadingActivated = false;
				CheckFilterSet();

				m_subController.StopLoadItemsAsync();
			}
		}

		protected override void ActivateItemsCounting()
		{
			throw new NotSupportedException();
		}

		protected override void DeactivateItemsCounting()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns true only when a filter is set and lists no entities; a null filter returns
		/// false after all state is reset.
		/// </summary>
		protected override bool UpdateAccordingToNewFilter()
		{
			bool allFiltersEmpty = false;

			lock (SyncLock)
			{
				//Could not yet validate anything due to missing filter
				if (Filter != null)
				{
					TimeRangeSelectionMode? selectedTimeRangeSelectionMode;
					// A sub-controller is chosen only when validation succeeds and yields a mode;
					// otherwise the current one is disposed and left null.
					if (Filter.ValidateFilter(out selectedTimeRangeSelectionMode) && selectedTimeRangeSelectionMode != null)
					{
						// Only active entities are added, and entities already in the set are
						// skipped, so repeated filter updates add nothing twice.
						var entities = Filter.DataEntitiesCriterion.DataEntities.Where(e => e.IsActive);
						foreach (var entity in entities)
						{
							if (!m_dataItemSet.Contains(entity.Identifier))
							{
								m_dataItemSet.AddEntity(entity);
							}
						}

						// Any mode other than Historical or Live leaves the current sub-controller
						// in place.
						switch (selectedTimeRangeSelectionMode.Value)
						{
							case TimeRangeSelectionMode.Historical:
							{
								// A sub-controller of the right type is kept and reused; a
								// replacement is refused while loading runs.
								if (!(m_subController is HistoricalDataFilterController))
								{
									if (ItemsLoadingActive)
									{
										_logger.Error("Cannot change subcontroller while loading is active.");
										throw new InvalidOperationException("Cannot change subcontroller while loading is active.");
									}

									m_subController?.Dispose();
									m_subController = null;

									// Historical items are kept even under load, while the live
									// branch lets the set drop items.
									m_dataItemSet.DropItemsWhenStressed = false;
									// Without historical support the sub-controller stays null,
									// and later forwarded calls throw from CheckFilterSet.
									if (m_dataProvider.CanLoadHistoricalData)
									{
										// The callback lets this controller record decimation
										// information when a historical load completes.
										m_subController = new HistoricalDataFilterController(m_dataProvider.HistoricalDataProvider, m_dataItemSet, new LoadItemsFinishedCallback(OnHistoricalItemsLoadingFinished));
										m_subController.SetConfiguration(m_activeConfiguration);
									}
								}

								break;
							}

							case TimeRangeSelectionMode.Live:
							{
								if (!(m_subController is LiveSubDataFilterController))
								{
									if (ItemsLoadingActive)
									{
										_logger.Error("Cannot change subcontroller while loading is active.");
										throw new InvalidOperationException("Cannot change subcontroller while loading is active.");
									}

									m_subController?.Dispose();
									m_subController = null;

									m_dataItemSet.DropItemsWhenStressed = true;
									if (m_dataProvider.CanLoadLiveData)
									{
										m_subController = new LiveSubDataFilterController(m_dataProvider.LiveDataProvider, m_dataItemSet);
										m_subController.SetConfiguration(m_activeConfiguration);
									}
								}

								break;
							}
						}

						//Removing/Cleanup old entities
						var oldEntities = m_dataItemSet.Entities.Where(e => !Filter.DataEntitiesCriterion.DataEntities.Contains(e)).ToArray();
						foreach (var oldEntity in oldEntities)
						{
							m_decimationInformation.Remove(oldEntity.Identifier);
							m_dataItemSet.RemoveEntity(oldEntity);
						}
					}
					else
					{
						if (m_subController != null)
						{
							m_subController.Dispose();
							m_subController = null;
						}
					}

					allFiltersEmpty = !Filter.DataEntitiesCriterion.DataEntities.Any();
				}
				else
				{
					// With no filter, decimation data is dropped, loading is switched off and the
					// sub-controller is disposed.
					m_decimationInformation.Clear();

					ItemsLoadingActive = false;

					if (m_subController != null)
					{
						m_subController.Dispose();
						m_subController = null;
					}
				}
			}

			return allFiltersEmpty;
		}

		/// <summary>
		/// Returns false when no sub-controller exists; otherwise stored decimation information is
		/// cleared because it belongs to the previous filter.
		/// </summary>
		protected override bool ApplyAccordingToNewFilter(bool forceFullRefresh)
		{
			lock (SyncLock)
			{
				if (m_subController is null)
				{
					return false;
				}

				m_subController.SetFilter(Filter, forceFullRefresh);
				ClearDecimationInformation();
				return true;
			}
		}

		private void CheckFilterSet()
		{
			if (m_subController == null)
			{
				throw new InvalidOperationException("The sub-controller is not initialized.");
			}
		}

		/// <summary>
		/// Lock is taken only for the dictionary update; NotifyItemLoadingFinished runs even when
		/// the information is null or has no decimation data.
		/// </summary>
		private void OnHistoricalItemsLoadingFinished(LoadItemsFinishedInformation loadItemsFinishedInformation)
		{
			if (loadItemsFinishedInformation != null && loadItemsFinishedInformation.HasDecimationInformation)
			{
				lock (SyncLock)
				{
					foreach (var decimationInformation in loadItemsFinishedInformation.DecimationInformation)
					{
						m_decimationInformation[decimationInformation.DataEntityIdentifier] = decimationInformation;
					}
				}
			}

			NotifyItemLoadingFinished();
		}
	}
}
