/*
 * Adapts a PlotViewModel to the shared series-document interface. Most properties forward to the
 * wrapped plot view model or its PlotModel, and the licensing state decides what the getters
 * report. The owner sets PlotViewModel first, then calls RegisterPlotViewModelEvents so that
 * changes in the plot view model and its model are re-raised through the base class Notify
 * helpers. UnregisterPlotViewModelEvents removes the same handlers. While IsLicensed is false, the
 * time range, quality and error getters return fixed placeholders instead of touching
 * PlotViewModel.
 */
using ch.AlraBex.Lantaria.Client;
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ObvaFen.Plot.Winform.ViewModel
{
    public class PlotDocumentViewModel : SeriesDocumentViewModel
    {
        private string _licensingErrorMessage;
        /// <summary>
        /// Backing flag for IsDisplayed, consulted only while the document is licensed.
        /// </summary>
        private bool _plotIsDisplayed;

        public event EventHandler<string> LicensingErrorMessageChanged;

        public event EventHandler<bool> IsDisplayedChanged;

        public PlotViewModel PlotViewModel { get; set; }

        /// <summary>
        /// Stores the message and raises LicensingErrorMessageChanged on each set, even when the
        /// new text equals the old one.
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
            // An unlicensed document counts as displayed whatever the flag holds. For example,
            // IsLicensed false with _plotIsDisplayed false yields true, while IsLicensed true with
            // the flag false yields false.
            get =>
                IsLicensed == false || _plotIsDisplayed;
            set
            {
                _plotIsDisplayed = value;

                IsDisplayedChanged?.Invoke(this, value);
            }
        }

        /// <summary>
        /// Reads return null while unlicensed, but writes are forwarded to PlotViewModel regardless
        /// of licensing.
        /// </summary>
        public override TimeRange GlobalTimeRange
        {
            get
            {
                if (IsLicensed == false)
                {
                    return null;
                }

                return PlotViewModel.GlobalTimeRange;
            }
            set => PlotViewModel.GlobalTimeRange = value;
        }

        /// <summary>
        /// Unlicensed documents report Bad quality without consulting PlotViewModel, but setting
        /// still forwards.
        /// </summary>
        public override LantariaQuality GlobalQuality
        {
            get
            {
                if (IsLicensed == false)
                {
                    return LantariaQuality.Bad;
                }

                return PlotViewModel.GlobalQuality;
            }
            set => PlotViewModel.GlobalQuality = value;
        }

        /// <summary>
        /// An empty array stands in for the error list while unlicensed, so callers can enumerate
        /// it without a null check.
        /// </summary>
        public override IEnumerable<string> QualityErrors
        {
            get
            {
                if (IsLicensed == false)
                {
                    return new string[] { };
                }

                return PlotViewModel.QualityErrors;
            }
            set => PlotViewModel.QualityErrors = value;
        }

        public override string DecimationItemsText => PlotViewModel.DecimationItemsText;

        public override bool DisplayDecimation => PlotViewModel.DisplayDecimation;

        /// <summary>
        /// Returns an empty string while no PlotModel is attached instead of dereferencing null.
        /// </summary>
        public override string DocumentName
        {
            get
            {
                if (PlotViewModel.PlotModel == null)
                {
                    return string.Empty;
                }

                return PlotViewModel.PlotModel.Name;
            }
        }

        public override SeriesDocumentModel SeriesDocumentModel => PlotViewModel.PlotModel;

        /// <summary>
        /// Plot documents opt in, so UseHardwareAcceleration is read and written through
        /// PlotViewModel. This replaces the base defaults, which return false and throw on set.
        /// </summary>
        public override bool SupportsHardwareAcceleration => true;

        public override bool UseHardwareAcceleration
        {
            get => PlotViewModel.UseHardwareAcceleration;
            set => PlotViewModel.UseHardwareAcceleration = value;
        }

        /// <summary>
        /// PlotViewModel must be set before this call. The model's events are hooked only if
        /// PlotModel is non-null at this moment, so a model attached later is not observed until
        /// this runs again.
        /// </summary>
        public override void RegisterPlotViewModelEvents()
        {
            PlotViewModel.GlobalTimeRangeChanged += OnPlotGlobalTimeRangeChanged;
            PlotViewModel.GlobalQualityChanged += OnPlotGlobalQualityChanged;
            PlotViewModel.QualityErrorsChanged += OnPlotQualityErrorsChanged;

            if (PlotViewModel.PlotModel != null)
            {
                PlotViewModel.PlotModel.NameChanged += OnPlotModelNameChanged;
                PlotViewModel.PlotModel.DecimationInformationChanged += OnPlotDecimationInformationChanged;
            }
        }

        /// <summary>
        /// Mirrors RegisterPlotViewModelEvents, detaching from PlotViewModel and from whichever
        /// PlotModel is attached at the time of the call.
        /// </summary>
        public override void UnregisterPlotViewModelEvents()
        {
            PlotViewModel.GlobalTimeRangeChanged -= OnPlotGlobalTimeRangeChanged;
            PlotViewModel.GlobalQualityChanged -= OnPlotGlobalQualityChanged;
            PlotViewModel.QualityErrorsChanged -= OnPlotQualityErrorsChanged;

            if (PlotViewModel.PlotModel != null)
            {
                PlotViewModel.PlotModel.NameChanged -= OnPlotModelNameChanged;
                PlotViewModel.PlotModel.DecimationInformationChanged -= OnPlotDecimationInformationChanged;
            }
        }

        /// <summary>
        /// Each handler below only re-raises the matching base-class event with this document as
        /// sender, so listeners never need to reach PlotViewModel directly.
        /// </summary>
        private void OnPlotGlobalTimeRangeChanged(object sender, EventArgs args)
        {
            NotifyGlobalTimeRangeChanged();
        }

        private void OnPlotGlobalQualityChanged(object sender, EventArgs args)
        {
            NotifyGlobalQualityChanged();
        }

        private void OnPlotQualityErrorsChanged(object sender, EventArgs args)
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
