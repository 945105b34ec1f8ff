/*
 * Adapts a table plot view model to the series-document interface, in the same way as the plot
 * document variant. Properties forward to TablePlotViewModel or its TablePlotModel, and the
 * licensing state decides what the getters report. TablePlotViewModel must be set before
 * RegisterPlotViewModelEvents runs. That method subscribes to the view model and, when present, to
 * its model, so their changes are re-raised through the base Notify helpers.
 * UnregisterPlotViewModelEvents removes the same handlers. Hardware acceleration is not
 * overridden, so the base defaults apply.
 */
using ch.AlraBex.Lantaria.Client;
using System;
using System.Collections.Generic;

using PlotTablePlotViewModel = ch.AlraBex.Lantaria.Client.Plot.TablePlotViewModel;

using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Range;


namespace ObvaFen.Plot.Winform.ViewModel
{
    public class TablePlotDocumentViewModel : SeriesDocumentViewModel
    {
        private string _licensingErrorMessage;
        /// <summary>
        /// Backing flag for IsDisplayed, consulted only while the document is licensed.
        /// </summary>
        private bool _tablePlotIsDisplayed;

        public event EventHandler<string> LicensingErrorMessageChanged;

        public event EventHandler<bool> IsDisplayedChanged;

        public PlotTablePlotViewModel TablePlotViewModel { get; set; }

        /// <summary>
        /// Each set raises LicensingErrorMessageChanged with the new text, even if it equals the
        /// old one.
        /// </summary>
        public override string LicensingErrorMessage
        {
            get =>
                _licensingErrorMessage;
            set
            {
                _licensingErrorMessage = value;

                LicensingErrorMessageChanged?.Invoke(this, value);
            }
        }

        public override bool IsDisplayed
        {
            // Unlicensed documents report true here regardless of the flag. For example,
            // IsLicensed false with the flag false gives true, while IsLicensed true with the flag
            // false gives false.
            get =>
                IsLicensed == false || _tablePlotIsDisplayed;
            set
            {
                _tablePlotIsDisplayed = value;

                IsDisplayedChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Reads yield null while unlicensed, but writes are forwarded to TablePlotViewModel
        /// regardless of licensing.
        /// </summary>
        public override TimeRange GlobalTimeRange
        {
            get
            {
                if (IsLicensed == false)
                {
                    return null;
                }

                return TablePlotViewModel.GlobalTimeRange;
            }
            set => TablePlotViewModel.GlobalTimeRange = value;
        }

        /// <summary>
        /// Bad is reported for unlicensed documents without consulting TablePlotViewModel, but
        /// setting still forwards.
        /// </summary>
        public override LantariaQuality GlobalQuality
        {
            get
            {
                if (IsLicensed == false)
                {
                    return LantariaQuality.Bad;
                }

                return TablePlotViewModel.GlobalQuality;
            }
            set => TablePlotViewModel.GlobalQuality = value;
        }

        /// <summary>
        /// An empty array replaces the error list while unlicensed, so callers can enumerate it
        /// without a null check.
        /// </summary>
        public override IEnumerable<string> QualityErrors
        {
            get
            {
                if (IsLicensed == false)
                {
                    return new string[] { };
                }

                return TablePlotViewModel.QualityErrors;
            }
            set => TablePlotViewModel.QualityErrors = value;
        }

        /// <summary>
        /// The text is still forwarded, but DisplayDecimation below is fixed to false for table
        /// plots.
        /// </summary>
        public override string DecimationItemsText => TablePlotViewModel.DecimationItemsText;

        public override bool DisplayDecimation => false;

        /// <summary>
        /// Returns an empty name while no TablePlotModel is attached instead of dereferencing null.
        /// </summary>
        public override string DocumentName
        {
            get
            {
                if (TablePlotViewModel.TablePlotModel == null)
                {
                    return string.Empty;
                }

                return TablePlotViewModel.TablePlotModel.Name;
            }
        }

        public override SeriesDocumentModel SeriesDocumentModel => TablePlotViewModel.TablePlotModel;

        /// <summary>
        /// Model events are hooked only if TablePlotModel is non-null at this moment, so a model
        /// attached later is not observed until this runs again.
        /// </summary>
        public override void RegisterPlotViewModelEvents()
        {
            TablePlotViewModel.GlobalTimeRangeChanged += OnPlotGlobalTimeRangeChanged;
            TablePlotViewModel.GlobalQualityChanged += OnPlotGlobalQualityChanged;
            TablePlotViewModel.QualityErrorsChanged += OnPlotQualityErrorsChanged;

            if (TablePlotViewModel.TablePlotModel != null)
            {
                TablePlotViewModel.TablePlotModel.NameChanged += OnPlotModelNameChanged;
                TablePlotViewModel.TablePlotModel.DecimationInformationChanged += OnPlotDecimationInformationChanged;
            }
        }

        /// <summary>
        /// Mirrors registration, detaching from the view model and from whichever TablePlotModel is
        /// attached at the time of the call.
        /// </summary>
        public override void UnregisterPlotViewModelEvents()
        {
            TablePlotViewModel.GlobalTimeRangeChanged -= OnPlotGlobalTimeRangeChanged;
            TablePlotViewModel.GlobalQualityChanged -= OnPlotGlobalQualityChanged;
            TablePlotViewModel.QualityErrorsChanged -= OnPlotQualityErrorsChanged;

            if (TablePlotViewModel.TablePlotModel != null)
            {
                TablePlotViewModel.TablePlotModel.NameChanged -= OnPlotModelNameChanged;
                TablePlotViewModel.TablePlotModel.DecimationInformationChanged -= OnPlotDecimationInformationChanged;
            }
        }

        /// <summary>
        /// These handlers take the aliased table plot type as sender, matching the view model's
        /// typed events. Each one only re-raises the corresponding base-class event with this
        /// document as sender.
        /// </summary>
        private void OnPlotGlobalTimeRangeChanged(PlotTablePlotViewModel sender, EventArgs args)
        {
            NotifyGlobalTimeRangeChanged();
        }

        private void OnPlotGlobalQualityChanged(PlotTablePlotViewModel sender, EventArgs args)
        {
            NotifyGlobalQualityChanged();
        }

        private void OnPlotQualityErrorsChanged(PlotTablePlotViewModel sender, EventArgs args)
        {
            NotifyQualityErrorsChanged();
        }

        private void OnPlotModelNameChanged(DocumentModel sender, EventArgs args)
        {
            NotifyDocumentNameChanged();
        }

        private void OnPlotDecimationInformationChanged(SeriesDocumentModel sender, EventArgs args)
        {
            NotifyDecimationInformationChanged();
        }
    }
}
