/*
 * An editor pane for a table plot's general settings. Each designer editor is exposed as a typed
 * property. Assigning TablePlot creates a GeneralTablePlotPropertiesController bound to this pane.
 * It also shows or hides the analysis-parameter editors according to the plot's model. CheckErrors
 * validates the name, the title and the choice of dimensions, and writes an error text onto each
 * editor. SetFocusToFirstFieldWithError then reads those texts to pick a field. Tri-state
 * checkboxes carry VisibleState values, with AllowGrayed switched on only for the moment an
 * indeterminate state is written or read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Events;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public partial class TablePlotPropertiesGeneralPane : PlotPropertiesPane
    {
        /// <summary>
        /// CheckErrors tests the trimmed title against this pattern of 0 to 60 characters. For
        /// example, a 61-character title gets the invalid-title error, while an empty title passes.
        /// </summary>
        private const String VALID_MAINTITLE_EXPRESSION = "^.{0,60}$";
        private TablePlot _tablePlot;
        private GeneralTablePlotPropertiesController _controller;
        /// <summary>
        /// These hold the texts last computed by CheckErrors. An empty string means the field
        /// passed.
        /// </summary>
        private string _textEditNameErrorText;
        private string _textEditMainTitleErrorText;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TablePlot TablePlot
        {
            get { return _tablePlot; }
            set
            {
                // Any previous controller is disposed before the plot is replaced, including when
                // the new value is null.
                if (_controller != null)
                {
                    _controller.Dispose();
                }
                _tablePlot = value;
                if (_tablePlot != null)
                {
                    // A new controller is built for each assigned plot and is given this pane.
                    _controller = new GeneralTablePlotPropertiesController(_tablePlot,this);
                    // All four analysis-parameter editors follow the same model flag. They are
                    // hidden when the table plot model does not support analysis parameters.
                    m_checkEditCompensation.Visible = _tablePlot.TablePlotViewModel.TablePlotModel.SupportsAnalysisParameters;
                    m_checkEditZeroGap.Visible = _tablePlot.TablePlotViewModel.TablePlotModel.SupportsAnalysisParameters;
                    m_labelControlBaseline.Visible = _tablePlot.TablePlotViewModel.TablePlotModel.SupportsAnalysisParameters;
                    m_imageComboBoxEditBaseline.Visible = _tablePlot.TablePlotViewModel.TablePlotModel.SupportsAnalysisParameters;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override IPlotPropertiesController Controller
        {
            get { return _controller; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String TablePlotName
        {
            // The getter trims, so validation and callers see the name without surrounding
            // whitespace. The setter stores the text unchanged.
            get { return m_textEditName.Text.Trim(); }
            set { m_textEditName.Text = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String TablePlotTitle
        {
            get { return m_textEditMainTitle.Text.Trim(); }
            set { m_textEditMainTitle.Text = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AlarmStateDisplayed
        {
            get { return m_checkEditAlarms.Checked; }
            set { m_checkEditAlarms.Checked = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VisibleState AmplitudeDisplayed
        {
            // Reads the tri-state check box through GetCheckEditCheckState, so an indeterminate
            // box reports PartiallyVisible.
            get { return GetCheckEditCheckState(m_checkEditAmplitude); }
            set { SetCheckEditCheckState(m_checkEditAmplitude, value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VisibleState FrequencyDisplayed
        {
            get { return GetCheckEditCheckState(m_checkEditFrequency); }
            set { SetCheckEditCheckState(m_checkEditFrequency, value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VisibleState PhaseDisplayed
        {
            get { return GetCheckEditCheckState(m_checkEditPhase); }
            set { SetCheckEditCheckState(m_checkEditPhase, value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TablePlotDisplayModeDefinition DisplayMode
        {
            // The cast works because PopulateDisplayModes stores the definition objects themselves
            // as item values.
            get { return (TablePlotDisplayModeDefinition)m_imageComboBoxEditDisplayMode.EditValue; }
            set { m_imageComboBoxEditDisplayMode.EditValue = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BaselineMode BaselineMode
        {
            get { return (BaselineMode)m_imageComboBoxEditBaseline.EditValue; }
            set { m_imageComboBoxEditBaseline.EditValue = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ApplySlowRollCompensation
        {
            get { return m_checkEditCompensation.Checked; }
            set { m_checkEditCompensation.Checked = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ZeroGap
        {
            get { return m_checkEditZeroGap.Checked; }
            set { m_checkEditZeroGap.Checked = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataQualityFilter DataQualityFilter
        {
            get
            {
                // The selected item's Value holds the filter. If no item is selected, the cast
                // yields null and reading Value throws.
                return (DataQualityFilter) ((ImageComboBoxItem)m_imageComboBoxEditDataQualityFilter.SelectedItem).Value;
            }
            set
            {
                // Looks up the item by its value. An unknown filter throws
                // InvalidOperationException and leaves the selection unchanged.
                ImageComboBoxItem item = m_imageComboBoxEditDataQualityFilter.Properties.Items.GetItem(value);
                if (item == null)
                {
                    throw new InvalidOperationException("Selected item not found.");
                }
                m_imageComboBoxEditDataQualityFilter.SelectedItem = item;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeSpan ValidityTimeout
        {
            get { return m_durationControlValidityTimeout.Duration.ToTimeSpan(); }
            set
            {
                // The unit list passed to the conversion comes from the control, which the
                // constructor sets up through InitializeAvailableDurationUnits.
                m_durationControlValidityTimeout.Duration =
                    Duration.FromTimeSpan(
                        value,
                        m_durationControlValidityTimeout.AvailableDurationUnits.ToArray());
            }
        }

        public TablePlotPropertiesGeneralPane()
        {
            // Designer initialization must come first so the editors exist. The lists are filled
            // next, so the property setters can find matching items.
            InitializeComponent();
            PopulateDisplayModes();
            PopulateBaselines();
            PopulateDataQualityFilters();
            InitializeAvailableDurationUnits();
            // The help icon is the system question icon, resized to 16 by 16 pixels.
            m_labelControlAlarmsHelpIcon.Appearance.Image =
            SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
        }

        /// <summary>
        /// Returns true if any check fails. It dereferences _tablePlot, so TablePlot must be
        /// assigned before it is called. The name is validated only when the model supplies a
        /// NameValidator.
        /// </summary>
        public bool CheckErrors()
        {
            _textEditNameErrorText = _tablePlot.TablePlotViewModel.TablePlotModel.NameValidator != null &&  !Regex.IsMatch(TablePlotName, _tablePlot.TablePlotViewModel.TablePlotModel.NameValidator.RegularExpression) ? _tablePlot.TablePlotViewModel.TablePlotModel.NameValidator.ErrorText : String.Empty;
            m_textEditName.ErrorText =
                _textEditNameErrorText;
            // The title check uses the fixed 60-character pattern, not a model validator.
            _textEditMainTitleErrorText = !Regex.IsMatch(TablePlotTitle, VALID_MAINTITLE_EXPRESSION) ? Properties.Resources.PlotPropertiesGeneralPane_Error_InvalidMainTitle : String.Empty;
            m_textEditMainTitle.ErrorText = _textEditMainTitleErrorText;
            // At least one of amplitude, frequency and phase must be checked.
            if (m_checkEditAmplitude.Checked || m_checkEditFrequency.Checked || m_checkEditPhase.Checked)
            {
                m_checkEditAmplitude.ErrorText = String.Empty;
            }
            else
            {
                // The dimension error is shown on the amplitude box and returns true at once. By
                // then the name and title error texts have already been set on their editors.
                m_checkEditAmplitude.ErrorText = Properties.Resources.PlotProperties_Dimensions_NotSelected;
                return true;
            }
            // Example: with a valid name and a 70-character title, the title text is non-empty, so
            // the method returns true.
            return !String.IsNullOrEmpty(_textEditNameErrorText) || !String.IsNullOrEmpty(_textEditMainTitleErrorText);
        }

        /// <summary>
        /// Focuses only the first field with an error, in the order name, title, validity timeout.
        /// The name and title use the ErrorText set by CheckErrors; the duration control reports
        /// its own HasError.
        /// </summary>
        public void SetFocusToFirstFieldWithError()
        {
            if (!String.IsNullOrEmpty(m_textEditName.ErrorText))
            {
                m_textEditName.Focus();
            }
            else if (!String.IsNullOrEmpty(m_textEditMainTitle.ErrorText))
            {
                m_textEditMainTitle.Focus();
            }
            else if (m_durationControlValidityTimeout.HasError)
            {
                m_durationControlValidityTimeout.Focus();
            }
        }

        /// <summary>
        /// Maps NotVisible, Visible and PartiallyVisible to Unchecked, Checked and Indeterminate.
        /// Each assignment is wrapped in InvokeIfRequired.
        /// </summary>
        private void SetCheckEditCheckState(CheckEdit checkEdit, VisibleState visibleState)
        {
            switch (visibleState)
            {
                case VisibleState.NotVisible:
                    checkEdit.InvokeIfRequired(() => { checkEdit.CheckState = CheckState.Unchecked; });
                    break;
                case VisibleState.Visible:
                    checkEdit.InvokeIfRequired(() => { checkEdit.CheckState = CheckState.Checked; });
                    break;
                case VisibleState.PartiallyVisible:
                    checkEdit.InvokeIfRequired(
                        () =>
                        {
                            // AllowGrayed is enabled only for the assignment, so code can show the
                            // grayed state while it is off for normal clicks afterwards.
                            checkEdit.Properties.AllowGrayed = true;
                            checkEdit.CheckState = CheckState.Indeterminate;
                            checkEdit.Properties.AllowGrayed = false;
                        });
                    break;
                default:
                    // A VisibleState outside the three handled values throws.
                    throw new ArgumentOutOfRangeException("visibleState");
            }
        }

        private VisibleState GetCheckEditCheckState(CheckEdit checkEdit)
        {
            try
            {
                // AllowGrayed is on while the state is read. The finally block turns it off again,
                // also when the switch throws.
                checkEdit.InvokeIfRequired(() => { checkEdit.Properties.AllowGrayed = true; });
                switch (checkEdit.CheckState)
                {
                    case CheckState.Unchecked:
                        return VisibleState.NotVisible;
                    case CheckState.Checked:
                        return VisibleState.Visible;
                    case CheckState.Indeterminate:
                        return VisibleState.PartiallyVisible;
                    default:
                        // Any other CheckState throws.
                        throw new ArgumentOutOfRangeException();
                }
            }
            finally
            {
                checkEdit.InvokeIfRequired(() => { checkEdit.Properties.AllowGrayed = false; });
            }
        }

        private void PopulateDisplayModes()
        {
            // The list is cleared first, so calling this again does not duplicate the three
            // entries. Each item shows the definition's Name and carries the definition as its
            // value.
            m_imageComboBoxEditDisplayMode.Properties.Items.Clear();
            foreach (TablePlotDisplayModeDefinition displayModeDefinition in new[]
            {
                TablePlotDisplayModeDefinition.Auto,
                TablePlotDisplayModeDefinition.MeasurementsAsColumn,
                TablePlotDisplayModeDefinition.MeasurementsAsRow
            })
            {
                m_imageComboBoxEditDisplayMode.Properties.Items.Add(
                    new ImageComboBoxItem(displayModeDefinition.Name,displayModeDefinition));
            }
        }

        private void PopulateBaselines()
        {
            m_imageComboBoxEditBaseline.Properties.Items.Clear();
            // Only Off and Overlaid are offered. Item text is the enum name from ToString.
            foreach (BaselineMode baselineMode in new[]{BaselineMode.Off,BaselineMode.Overlaid})
            {
                m_imageComboBoxEditBaseline.Properties.Items.Add(new ImageComboBoxItem(baselineMode.ToString(),baselineMode));
            }
        }

        private void PopulateDataQualityFilters()
        {
            // The filter entries come from PlotPanesUtilities. The DataQualityFilter property
            // relies on them to find items by value.
            PlotPanesUtilities.FillDataQualityFilterComboBox(m_imageComboBoxEditDataQualityFilter);
        }


        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
       

        #endregion

        #region Windows Form Designer generated fields
        private IContainer components = null;
        protected System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelGeneral;
        private DevExpress.XtraEditors.TextEdit m_textEditMainTitle;
        private DevExpress.XtraEditors.LabelControl m_labelControlName;
        private DevExpress.XtraEditors.TextEdit m_textEditName;
        private DevExpress.XtraEditors.LabelControl m_labelControlMainTitle;
        private DevExpress.XtraEditors.LabelControl m_labelControlLayout;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelCheckBoxes;
        private DevExpress.XtraEditors.CheckEdit m_checkEditCompensation;
        private DevExpress.XtraEditors.CheckEdit m_checkEditPhase;
        private DevExpress.XtraEditors.CheckEdit m_checkEditZeroGap;
        private DevExpress.XtraEditors.CheckEdit m_checkEditFrequency;
        private DevExpress.XtraEditors.CheckEdit m_checkEditAlarms;
        private DevExpress.XtraEditors.LabelControl m_labelControlBaseline;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditBaseline;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelAlarms;
        private DevExpress.XtraEditors.LabelControl m_labelControlAlarmsHelpIcon;
        private DevExpress.XtraEditors.LabelControl m_labelControlDataQuality;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_imageComboBoxEditDataQualityFilter;
        private DevExpress.XtraEditors.LabelControl m_labelControlValidityTimeout;
        private CheckEdit m_checkEditAmplitude;
        private DurationControl m_durationControlValidityTimeout;
        private ImageComboBoxEdit m_imageComboBoxEditDisplayMode;
        private LabelControl m_labelControlDisplayMode;

        #endregion
    }
}
