/*
 * A DevExpress user control that shows one summary strip for a series document: a summary text, a
 * decimation item-count label next to a filter image, and a quality drop-down button whose menu
 * lists quality errors. Setting SeriesDocument disposes any previous PlotSummaryBarController and
 * builds a new one bound to this bar. The Quality, DecimationInformation, QualityErrors and
 * Summary setters are the entry points for updates. The setters for quality, decimation and
 * summary marshal onto the UI thread with InvokeIfRequired and silently drop
 * ObjectDisposedException. Mouse clicks on the inner table panel are forwarded to this control's
 * own OnMouseClick and OnMouseDoubleClick through reflection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public partial class SeriesDocumentSummaryBar : XtraUserControl
    {
        #region Fields

        /// <summary>
        /// Used only in Dispose, to record a failure while disposing the controller.
        /// </summary>
        private readonly Logger _logger = LoggerProvider.GetLogger("SeriesDocumentSummaryBar");

        /// <summary>
        /// The SeriesDocument getter reads through this field, so while it is null the bar has no
        /// document and UpdateSummaryBar does nothing.
        /// </summary>
        private PlotSummaryBarController _controller;
        private LantariaQuality _quality;
        private IEnumerable<string> _qualityErrors;
        /// <summary>
        /// The setter stores its own array copy, so later changes to the caller's sequence do not
        /// affect the next ContentEquals check.
        /// </summary>
        private IEnumerable<DecimationInformation> _decimationInformation;

        /// <summary>
        /// Found once in the constructor; FlattenHierarchy with NonPublic lets the lookup reach the
        /// inherited protected Control method. If the lookup returns null, the click handlers skip
        /// forwarding.
        /// </summary>
        private readonly MethodInfo _mouseClickMethodInfo;
        private readonly MethodInfo _mouseDoubleClickMethodInfo;

        /// <summary>
        /// Set as the quality button's drop-down. SetQualityErrors fills its items, and they are
        /// removed again whenever the menu closes.
        /// </summary>
        private DXPopupMenu _qualityErrorsPopupMenu;

        #endregion

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISeriesDocument SeriesDocument
        {
            get { return _controller?.SeriesDocument; }
            // The old controller is disposed before the new one is created. Assigning null leaves
            // the bar without any controller.
            set
            {
                if (_controller != null)
                {
                    _controller.Dispose();
                    _controller = null;
                }

                if (value != null)
                {
                    _controller = new PlotSummaryBarController(value, this);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LantariaQuality Quality
        {
            get { return _quality; }
            set
            {
                // An equal value returns early, so the button image is not reapplied.
                if (value.Equals(_quality))
                {
                    return;
                }

                _quality = value;
                SetQualityImage();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<DecimationInformation> DecimationInformation
        {
            get{ return _decimationInformation ; }
            set
            {
                // Compares by content rather than by reference, so setting an identical list again
                // does not rewrite the labels.
                if (_decimationInformation.ContentEquals(value))
                {
                    return;
                }

                _decimationInformation = value.ToArray();
                SetDecimationInformationTextAndImage();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEnumerable<string> QualityErrors
        {
            get { return _qualityErrors; }
            // The sequence is kept as given and enumerated at once to build the menu items; it is
            // not copied.
            set { SetQualityErrors(value); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Summary
        {
            get { return m_labelControlSummary.Text; }
            set { SetSummary(value); }
        }

        #endregion

        #region Constructors and Destructor

        public SeriesDocumentSummaryBar()
        {
            InitializeComponent();

            _mouseClickMethodInfo = GetType().GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            _mouseDoubleClickMethodInfo = GetType().GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);

            // Must run before QualityErrors is ever set, because SetQualityErrors uses the popup
            // menu without a null check.
            InitDropDown();
            // Applies the initial _quality, so the button's visibility and image match the field
            // from the start.
            SetQualityImage();
        }

        protected override void Dispose(bool disposing)
        {
            // A controller failure is logged rather than rethrown, so components and the base
            // class are still disposed. This call also runs when disposing is false.
            try
            {
                _controller?.Dispose();
            }
            catch (Exception e)
            {
                _logger.Error(e, "Exception during disposing PlotSummaryBarController");
            }

            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        private void InitDropDown()
        {
            _qualityErrorsPopupMenu = new DXPopupMenu();
            _qualityErrorsPopupMenu.BeforePopup += OnQualityErrorsBeforePopup;
            _qualityErrorsPopupMenu.CloseUp += OnQualityErrorPopupMenuHide;

            m_qualitydropdown.DropDownControl = _qualityErrorsPopupMenu;
        }

        /// <summary>
        /// Sum and Any run on the calling thread before marshalling, while the view model is read
        /// inside the UI-thread lambda. Example: two items with UndecimatedCount 300 and 200 give
        /// 500. If either has MaximumNumberOfItemsReached, the partial format and its tooltip are
        /// used.
        /// </summary>
        private void SetDecimationInformationTextAndImage()
        {
            // Calculate the total undecimated count
            var totalUndecimatedCount = _decimationInformation.Sum(di => di.UndecimatedCount);

            // Check if any decimation information items have reached the maximum number of items.
            var partialResult = _decimationInformation.Any(di => di.MaximumNumberOfItemsReached);

            try
            {
                // If the total undecimated count is 0, the ISeriesDocumentViewModel is null, or decimation is disabled, clear the label text and tooltip
                m_labelControlItemCount.InvokeIfRequired(() =>
                {
                    try
                    {
                        // A null controller, document or view model all take the branch that
                        // clears the label.
                        var viewModel = _controller?.SeriesDocument?.SeriesDocumentViewModel;
                        if (totalUndecimatedCount == 0 ||
                            viewModel == null || !viewModel.DisplayDecimation)
                        {
                            m_labelControlItemCount.Text = string.Empty;
                            m_labelControlItemCount.ToolTip = string.Empty;
                        }
                        // If no decimation information items have reached the maximum number of items,
                        // Set the label text with the total undecimated count and the ISeriesDocumentViewModel's DecimationItemsText
                        else if (!partialResult)
                        {
                            m_labelControlItemCount.Text = string.Format(Resources.SummaryBar_DecimationInfoText,
                                totalUndecimatedCount,
                                viewModel.DecimationItemsText);
                            m_labelControlItemCount.ToolTip = string.Empty;
                        }
                        // If any decimation information items have reached the maximum number of items,
                        // Set the label text with the total undecimated count and the ISeriesDocumentViewModel's DecimationItemsText, and the tooltip with the DecimationInfo_PartialLoading message.
                        else
                        {
                            m_labelControlItemCount.Text = string.Format(Resources.SummaryBar_DecimationInfoText_Partial,
                                totalUndecimatedCount,
                                viewModel.DecimationItemsText);
                            m_labelControlItemCount.ToolTip = Resources.DecimationInfo_PartialLoading;
                        }

                        // The filter image and its tooltip are cleared in every branch, including
                        // the empty one.
                        m_labelControlFilterImage.Appearance.Image = null;
                        m_labelControlFilterImage.ToolTip = string.Empty;
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                });
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void SetQualityImage()
        {
            // A local function, so InvokeIfRequired can run the same body either directly or on
            // the UI thread.
            void invokeAction()
            {
                try
                {
                    // Good hides the button and removes its image, while Bad and Uncertain show it
                    // with their icon. Any other value throws NotSupportedException, which the
                    // ObjectDisposedException handlers do not catch.
                    switch (_quality)
                    {
                        case LantariaQuality.Bad:
                            m_qualitydropdown.Visible = true;
                            m_qualitydropdown.Image = Resources.QualityBad;
                            break;

                        case LantariaQuality.Good:
                            m_qualitydropdown.Visible = false;
                            m_qualitydropdown.Image = null;
                            break;

                        case LantariaQuality.Uncertain:
                            m_qualitydropdown.Visible = true;
                            m_qualitydropdown.Image = Resources.QualityUncertain;
                            break;

                        default:
                            throw new NotSupportedException($"Quality {_quality} is not supported.");
                    }
                }
                catch (ObjectDisposedException)
                {
                }
            }

            try
            {
                m_qualitydropdown.InvokeIfRequired(invokeAction);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void SetQualityErrors(IEnumerable<string> errors)
        {
            _qualityErrors = errors;

            // Clearing comes first, so a null argument leaves both the menu and _qualityErrors
            // empty of old entries.
            _qualityErrorsPopupMenu.Items.Clear();

            if (errors is null)
            {
                return;
            }
            foreach (string error in errors)
            {
                // Every entry uses the Bad icon, whatever the current Quality is.
                _qualityErrorsPopupMenu.Items.Add(new DXMenuItem(error, null, Resources.QualityBad));
            }
        }

        private void SetSummary(string summary)
        {
            try
            {
                m_labelControlSummary.InvokeIfRequired(() =>
                {
                    try
                    {
                        m_labelControlSummary.Text = summary;
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                });
            }
            catch (ObjectDisposedException)
            {
            }
        }

        [SuppressMessage("ReSharper", "UnusedMember.Local")]
        private void OnQualityErrorsBeforePopup(object sender, EventArgs e)
        {
            // Asks the view model to refresh its quality errors just before the menu opens. The
            // null-conditional chain makes this a no-op when there is no controller, document or
            // view model.
            _controller?.SeriesDocument?.SeriesDocumentViewModel?.UpdateQualityErrors();
        }

        [SuppressMessage("ReSharper", "UnusedMember.Local")]
        private void OnQualityErrorPopupMenuHide(object sender, EventArgs e)
        {
            // After closing, the menu shows items again only once QualityErrors is set again;
            // _qualityErrors still holds the last sequence.
            _qualityErrorsPopupMenu.Items.Clear();
        }

        private void OnTableLayoutPanelMainMouseClick(object sender, MouseEventArgs e)
        {
            // Passes only the event args, so the bar raises its own MouseClick as if it had been
            // clicked directly, and the panel as sender is dropped.
            _mouseClickMethodInfo?.Invoke(this, new object[] { e });
        }

        private void OnTableLayoutPanelMainMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Same forwarding as the single click, for the double-click path.
            _mouseDoubleClickMethodInfo?.Invoke(this, new object[] { e });
        }

        #endregion
    }
}
