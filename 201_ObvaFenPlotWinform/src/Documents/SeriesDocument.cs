/*
 * Provides WinForms/DevExpress document controls that show series data. The base SeriesDocument
 * owns a time-range controller and a quality controller, and returns empty or null defaults for
 * its control, printables, menus and GUI state. TablePlotDocument wraps a single TablePlot and,
 * depending on the view model's IsLicensed flag, shows either the plot or a gray label that holds
 * the licensing error message. When the licensing state changes, it wires the plot in or out (drag
 * events, plot view-model events, print container, summary bar, quality controller) and then
 * raises IsLicensedChanged. It also relays drag events from the plot as DataAreaDrag events and
 * handles keyboard shortcuts for data navigation and series deletion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Print;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ObvaFen.Plot.Winform.ViewModel;

namespace ObvaFen.Plot.Winform.Documents;

/// <summary>
/// Class representing document which contains a <see cref="ISeriesControlUI"/> like <see cref="TablePlot"/>
/// </summary>
public class SeriesDocument : XtraUserControl, ISeriesDocument, IPrintableContainer
{
    #region Fields

    /// <summary>
    /// Built in the base constructor with this document as its owner, and disposed in Dispose
    /// together with the quality controller.
    /// </summary>
    private readonly SeriesDocumentTimeRangeController m_timeRangeController;
    private readonly SeriesDocumentQualityController m_qualityController;
    /// <summary>
    /// Disposed only when Dispose is called with disposing set to true.
    /// </summary>
    private System.ComponentModel.IContainer components;

    #endregion

    #region Events

    /// <inheritdoc />
    public event EventHandler<SeriesDocument, EventArgs> IsLicensedChanged;

    /// <inheritdoc />
    public virtual event EventHandler<IDocument, EventArgs> DocumentNameChanged;

    /// <inheritdoc />
    public event DragEventHandler DataAreaDragEnter;

    /// <inheritdoc />
    public event DragEventHandler DataAreaDragDrop;

    #endregion

    #region Properties
    /// <inheritdoc />
    public virtual ISeriesControlUI Control => null;

    /// <inheritdoc />
    public ISeriesDocumentViewModel SeriesDocumentViewModel { get; set; }

    /// <inheritdoc />
    public IDocumentViewModel ViewModel => SeriesDocumentViewModel;

    /// <inheritdoc />
    public string Title => SeriesDocumentViewModel.DocumentName;

    /// <inheritdoc />
    public virtual List<IPrintableItem> PrintableItems => [];

    /// <inheritdoc />
    public virtual IPrintableItem ActivePrintableItem => null;

    /// <inheritdoc />
    public virtual IEnumerable<BarItemLink> PopupMenuItems => [];

    /// <inheritdoc />
    public virtual IEnumerable<BarItemLink> ToolbarMenuItems => [];

    /// <inheritdoc />
    public virtual GuiState GuiState { get => null; set { } }

    /// <inheritdoc />
    public virtual string GlobalTimeRangeAdditionalInformation => string.Empty;

    /// <summary>
    /// Gets the time range controller.
    /// </summary>
    protected SeriesDocumentTimeRangeController TimeRangeController
    {
        get
        {
            return m_timeRangeController;
        }
    }

    /// <summary>
    /// Gets the quality controller.
    /// </summary>
    protected SeriesDocumentQualityController QualityController
    {
        get
        {
            return m_qualityController;
        }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Initializes a new instance of the <see cref="SeriesDocument"/> class.
    /// </summary>
    public SeriesDocument()
    {
        InitializeComponent();

        // Both controllers are created in the base constructor, before any derived constructor has
        // assigned SeriesDocumentViewModel, so they get the document before its view model exists.
        m_timeRangeController = new SeriesDocumentTimeRangeController(this);
        m_qualityController = new SeriesDocumentQualityController(this);
    }
    #endregion

    #region PublicMethods

    /// <inheritdoc />
    public virtual void HandleActivation()
    {
    }

    /// <inheritdoc />
    public virtual void HandleDeactivation()
    {
    }

    /// <inheritdoc />
    public virtual void HandleActiveConfigurationChanged()
    {
    }
    #endregion

    #region ProtectedMethods

    /// <summary>
    /// Notifies that a drag and drop has entered
    /// </summary>
    /// <param name="args">The <see cref="DragEventArgs"/> instance containing the event data.</param>
    protected void NotifyDataAreaDragEnter(DragEventArgs args)
    {
        // Raised with this document as sender, and the same DragEventArgs are passed on so
        // handlers can set Effect on them; with no subscribers nothing happens.
        DataAreaDragEnter?.Invoke(this, args);
    }

    /// <summary>
    /// Notifies that a drag and drop has been completed
    /// </summary>
    /// <param name="args">The <see cref="DragEventArgs"/> instance containing the event data.</param>
    protected void NotifyDataAreaDragDrop(DragEventArgs args)
    {
        DataAreaDragDrop?.Invoke(this, args);
    }

    /// <summary>
    /// Notifies that the licensing status has changed.
    /// </summary>
    protected void NotifyIsLicensedChanged()
    {
        // Subclasses raise this after they have swapped their displayed content for the new
        // licensing state.
        IsLicensedChanged?.Invoke(this, EventArgs.Empty);
    }

    #endregion

    #region ProtectedOverridenMethods
    /// <summary>
    /// Releases the unmanaged resources used by the System.Windows.Forms.Control and its child controls and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        // The controllers are disposed whatever the value of disposing is, while components is
        // released only on an explicit dispose.
        m_timeRangeController?.Dispose();
        m_qualityController?.Dispose();

        if (disposing)
        {
            components?.Dispose();
        }

        base.Dispose(disposing);
    }
    #endregion

    #region PrivateMethods
    /// <summary>
    /// Lays out only the base control itself; the content is added later by subclasses, and layout
    /// resumes without forcing an immediate layout pass.
    /// </summary>
    private void InitializeComponent()
    {
        SuspendLayout();

        // Background color needs to be white, 
        // Otherwise on Windows Server, when this user control contains only a label and the application is maximized
        // it appears black.
        Appearance.BackColor = Color.White;
        Appearance.Options.UseBackColor = true;

        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        Name = "SeriesDocument";
        Size = new Size(302, 248);

        ResumeLayout(false);
    }
    #endregion
}

/// <summary>
/// Class representing a <see cref="SeriesDocument"/> which contains a <see cref="TablePlot"/>
/// </summary>
public class TablePlotDocument : SeriesDocument
{

    #region Fields

    /// <summary>
    /// Used only by ProcessCmdKey, which logs any exception thrown while handling a key.
    /// </summary>
    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(TablePlotDocument).FullName);

    /// <summary>
    /// Assigned at most once through the TablePlot setter, and disposed with the document.
    /// </summary>
    private TablePlot m_tablePlot;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Shown in place of the plot while unlicensed; its text comes from the view model's licensing
    /// error message.
    /// </summary>
    private LabelControl m_labelControlUnlicensed;


    #endregion

    #region Events

    /// <inheritdoc />
    public override event EventHandler<IDocument, EventArgs> DocumentNameChanged;

    #endregion


    #region Properties

    /// <inheritdoc />
    public override ISeriesControlUI Control
    {
        get
        {
            // Hides the plot from callers while unlicensed, even when a plot has been assigned.
            if (!SeriesDocumentViewModel.IsLicensed)
            {
                return null;
            }
            return m_tablePlot;
        }
    }

    /// <summary>
    /// Gets or sets the table plot.
    /// </summary>
    public TablePlot TablePlot
    {
        get
        {
            return m_tablePlot;
        }
        set
        {
            // Once a plot is stored, any later assignment throws, even one that passes the same
            // instance; assigning null while nothing is stored succeeds and changes nothing.
            if (m_tablePlot != null)
            {
                throw new InvalidOperationException("The table plot could not be changed.");
            }

            m_tablePlot = value;

            // Reads SeriesDocumentViewModel, so the view model must be assigned first. While
            // unlicensed, the plot is only stored, and it is first shown when IsLicensedChanged
            // reports a licensed state.
            if (m_tablePlot != null && SeriesDocumentViewModel.IsLicensed)
            {
                ActivateTablePlot();
            }
        }
    }

    /// <inheritdoc />
    public override IEnumerable<BarItemLink> PopupMenuItems
    {
        get
        {
            // Returns an empty sequence when there is no plot to supply menu entries, so callers
            // never have to check for null.
            if (!SeriesDocumentViewModel.IsLicensed || m_tablePlot == null)
            {
                return [];
            }

            return m_tablePlot.PopupMenuItems;
        }
    }

    /// <inheritdoc />
    public override IEnumerable<BarItemLink> ToolbarMenuItems
    {
        get
        {
            if (!SeriesDocumentViewModel.IsLicensed || m_tablePlot == null)
            {
                return [];
            }

            return m_tablePlot.ToolbarMenuItems;
        }
    }

    /// <summary>
    /// Returns an empty string, all global time ranges are contained in the table plot.
    /// </summary>
    public override string GlobalTimeRangeAdditionalInformation => string.Empty;

    /// <inheritdoc />
    public override GuiState GuiState
    {
        get
        {
            // Returns null when unlicensed or when no plot is set, so no plot state is read from a
            // hidden plot.
            if (!SeriesDocumentViewModel.IsLicensed || m_tablePlot == null)
            {
                return null;
            }

            return m_tablePlot.GetGuiState();
        }

        set
        {
            // Applied even while unlicensed; a value that is not a TablePlotGuiState becomes null
            // through the cast and is still passed to SetGuiState.
            m_tablePlot?.SetGuiState(value as TablePlotGuiState);
        }
    }

    /// <inheritdoc />
    public override List<IPrintableItem> PrintableItems
    {
        get
        {
            // Returns a new one-item list on each call when licensed, so callers may change the
            // list without affecting the document.
            if (!SeriesDocumentViewModel.IsLicensed)
            {
                return [];
            }

            return new List<IPrintableItem>() { TablePlot };
        }
    }

    /// <inheritdoc />
    public override IPrintableItem ActivePrintableItem
    {
        get
        {
            if (!SeriesDocumentViewModel.IsLicensed)
            {
                return null;
            }

            return TablePlot;
        }
    }
    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="TablePlotDocument"/> class.
    /// </summary>
    /// <param name="tablePlotDocumentViewModel">The table plot document view model.</param>
    /// <param name="tablePlot">The table plot.</param>
    public TablePlotDocument(TablePlotDocumentViewModel tablePlotDocumentViewModel, TablePlot tablePlot)
    {
        // The view model must be set before TablePlot, because the setter reads IsLicensed to
        // decide whether to activate the plot.
        SeriesDocumentViewModel = tablePlotDocumentViewModel;
        SeriesDocumentViewModel.DocumentNameChanged += OnSeriesDocumentViewModelDocumentNameChanged;

        TablePlot = tablePlot;

        // Subscribes to the licensing events only after the plot is stored, so the first
        // IsLicensedChanged can activate or deactivate it.
        RegisterViewModelEvents();

        InitializeComponent();
    }
    #endregion

    #region PublicOverridenMethods

    /// <inheritdoc />
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        try
        {
            // Shortcuts apply only while the plot is visible; otherwise every key goes through
            // normal processing.
            if (!SeriesDocumentViewModel.IsLicensed || TablePlot == null)
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }

            // Modifier bits and the key code are separated. For example, Ctrl+Left gives keyCode
            // Left and ctrlPressed true, which selects the first data. Ctrl is checked before
            // Shift, so Ctrl+Shift+Left also selects the first data.
            bool ctrlPressed = (keyData & Keys.Control) == Keys.Control;
            bool shiftPressed = (keyData & Keys.Shift) == Keys.Shift;
            var keyCode = keyData & Keys.KeyCode;

            switch (keyCode)
            {
                case Keys.Left:
                    if (ctrlPressed)
                    {
                        TablePlot.TablePlotViewModel.TablePlotModel.SetFirstData();
                        return true;
                    }
                    if (shiftPressed)
                    {
                        TablePlot.TablePlotViewModel.TablePlotModel.SetPreviousData();
                        return true;
                    }
                    // Left without Ctrl or Shift falls through to base processing.
                    break;
                case Keys.Right:
                    if (ctrlPressed)
                    {
                        TablePlot.TablePlotViewModel.TablePlotModel.SetLastData();
                        return true;
                    }
                    if (shiftPressed)
                    {
                        TablePlot.TablePlotViewModel.TablePlotModel.SetNextData();
                        return true;
                    }
                    break;
                // Delete is handled whatever the modifiers are, and returning true stops further
                // processing of the key.
                case Keys.Delete:
                    // Delete all quantities of the selected series.
                    TablePlot.TablePlotViewModel.PlotDataManager.RemoveSelectedSeries(SeriesDocumentViewModel.SeriesDocumentModel);
                    return true;
                default:
                    break;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        catch (Exception ex)
        {
            // Returning false after logging tells WinForms the key was not handled, so the
            // exception does not reach the message loop.
            _logger.Error(ex);
            return false;
        }
    }
    #endregion

    #region ProtectedOverridenMethods
    /// <summary>
    /// Releases the unmanaged resources used by the System.Windows.Forms.Control and its child controls and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
        // Event handlers are detached before the plot is disposed, so the disposed plot no longer
        // calls back into this document.
        UnregisterTablePlotEvents();
        UnregisterViewModelEvents();

        m_tablePlot?.Dispose();

        if (disposing)
        {
            components?.Dispose();
        }

        base.Dispose(disposing);
    }
    #endregion

    #region PrivateMethods

    /// <summary>
    /// Clears every child control before adding the new one, so the plot and the label are never
    /// shown together; the new control fills the document and is made visible.
    /// </summary>
    private void SetControl(Control control)
    {
        // The control can be set when we catch messages (licensed/unlicensed changed), and some work needs to be done on the UI thread
        this.InvokeIfRequired(() =>
        {
            Controls.Clear();
            Controls.Add(control);
            control.Dock = DockStyle.Fill;
            control.Visible = true;
        });
    }

    /// <summary>
    /// Throws when no plot is stored. Otherwise it shows the plot, attaches its drag events and the
    /// view model's plot events, makes this document the plot's print container and summary-bar
    /// document, and passes the plot view model's quality getters to the quality controller.
    /// </summary>
    private void ActivateTablePlot()
    {
        if (m_tablePlot == null)
        {
            throw new InvalidOperationException("The table plot has not been set.");
        }

        SetControl(m_tablePlot);

        RegisterTablePlotEvents();

        m_tablePlot.PrintableContainer = this;
        m_tablePlot.SummaryBar.SeriesDocument = this;

        QualityController.Initialize(m_tablePlot.TablePlotViewModel.GetSeriesQualities, m_tablePlot.TablePlotViewModel.GetGlobalQualityErrors, true);
    }
    /// <summary>
    /// Undoes the wiring done by ActivateTablePlot but leaves the plot in Controls; the caller then
    /// replaces it with the label through SetControl.
    /// </summary>
    private void DeactivateTablePlot()
    {
        if (m_tablePlot == null)
        {
            throw new InvalidOperationException("The table plot has not been set.");
        }

        UnregisterTablePlotEvents();

        QualityController.Uninitialize();

        m_tablePlot.PrintableContainer = null;
        m_tablePlot.SummaryBar.SeriesDocument = null;
    }

    /// <summary>
    /// With no plot stored, neither the drag handlers nor the view model's plot events are
    /// registered.
    /// </summary>
    private void RegisterTablePlotEvents()
    {
        if (m_tablePlot != null)
        {
            m_tablePlot.DragEnter += OnTablePlotDragEnter;
            m_tablePlot.DragDrop += OnTablePlotDragDrop;

            SeriesDocumentViewModel.RegisterPlotViewModelEvents();
        }
    }

    private void UnregisterTablePlotEvents()
    {
        if (m_tablePlot != null)
        {
            m_tablePlot.DragEnter -= OnTablePlotDragEnter;
            m_tablePlot.DragDrop -= OnTablePlotDragDrop;

            SeriesDocumentViewModel.UnregisterPlotViewModelEvents();
        }
    }

    /// <summary>
    /// Subscribes only when the view model is a TablePlotDocumentViewModel, which the constructor's
    /// parameter type ensures unless the property is reassigned later.
    /// </summary>
    private void RegisterViewModelEvents()
    {
        if (SeriesDocumentViewModel is TablePlotDocumentViewModel tablePlotDocumentViewModel)
        {
            tablePlotDocumentViewModel.LicensingErrorMessageChanged += OnTablePlotDocumentLicensingErrorMessageChanged;
            tablePlotDocumentViewModel.IsLicensedChanged += OnTablePlotDocumentIsLicensedChanged;
        }
    }

    private void UnregisterViewModelEvents()
    {
        if (SeriesDocumentViewModel is TablePlotDocumentViewModel tablePlotDocumentViewModel)
        {
            tablePlotDocumentViewModel.LicensingErrorMessageChanged -= OnTablePlotDocumentLicensingErrorMessageChanged;
            tablePlotDocumentViewModel.IsLicensedChanged -= OnTablePlotDocumentIsLicensedChanged;
        }
    }

    /// <summary>
    /// Creates the label if it does not exist yet, so the message can be stored even before the
    /// label is displayed; the text is updated on the UI thread.
    /// </summary>
    private void OnTablePlotDocumentLicensingErrorMessageChanged(object sender, string newValue)
    {
        if (m_labelControlUnlicensed == null)
        {
            m_labelControlUnlicensed = new LabelControl();
        }

        this.InvokeIfRequired(() =>
        {
            m_labelControlUnlicensed.Text = newValue;
        });
    }

    /// <summary>
    /// Activates or deactivates the plot to match the new state, then raises IsLicensedChanged in
    /// both cases.
    /// </summary>
    private void OnTablePlotDocumentIsLicensedChanged(SeriesDocumentViewModel sender, EventArgs args)
    {
        if (SeriesDocumentViewModel.IsLicensed)
        {
            // Deactivation has happened when unlicensing, this would fail
            if (m_tablePlot != null)
            {
                ActivateTablePlot();
            }
        }
        else
        {
            if (m_tablePlot != null)
            {
                DeactivateTablePlot();
            }

            // The label is created on demand before it is shown, so SetControl never receives null
            // here.
            if (m_labelControlUnlicensed == null)
            {
                m_labelControlUnlicensed = new LabelControl();
            }
            SetControl(m_labelControlUnlicensed);
        }
        NotifyIsLicensedChanged();
    }

    /// <summary>
    /// Relays the name change through this class's own DocumentNameChanged event, with the document
    /// rather than the view model as sender.
    /// </summary>
    private void OnSeriesDocumentViewModelDocumentNameChanged(IDocumentViewModel sender, EventArgs args)
    {
        DocumentNameChanged?.Invoke(this, args);
    }

    private void OnTablePlotDragEnter(object sender, DragEventArgs args)
    {
        NotifyDataAreaDragEnter(args);
    }

    /// <summary>
    /// Builds a hierarchy string for each configuration node carried in the drop, logs them as a
    /// user action together with the document name, and then relays the drop. For example, two
    /// nodes produce their two strings joined by a comma and a space, and a drop without
    /// DragDropArgs or nodes logs an empty list.
    /// </summary>
    private void OnTablePlotDragDrop(object sender, DragEventArgs args)
    {
        // Get drag and drop data
        var dragDropArgs = args.Data.GetData(typeof(DragDropArgs)) as DragDropArgs;
        IEnumerable<string> nodeStringHierarchies = new List<string>();

        if (dragDropArgs is not null && dragDropArgs.ConfigurationNodes.Any())
        {
            // The projection is lazy and runs only when string.Join enumerates it for the log
            // call.
            nodeStringHierarchies = dragDropArgs.ConfigurationNodes.Select(n => n.GetStringHierarchy(dragDropArgs.ConfigurationView, false, false, false, out _));
        }
        UserActionLogger.Log(Properties.Resources.ID__REC_DROP_, Properties.Resources.LogMessageContentId, SeriesDocumentViewModel.DocumentName, string.Join(", ", nodeStringHierarchies));

        // Relay to top level
        NotifyDataAreaDragDrop(args);
    }

    /// <summary>
    /// Configures the unlicensed label as hidden, docked to fill, with gray, centered and unwrapped
    /// text, but does not add it to Controls; SetControl adds it when the document becomes
    /// unlicensed. The components container created here is released in Dispose.
    /// </summary>
    private void InitializeComponent()
    {
        m_labelControlUnlicensed = new LabelControl();
        SuspendLayout();

        m_labelControlUnlicensed.Appearance.Font = new Font("Tahoma", 12.35F, FontStyle.Regular, GraphicsUnit.Point, 0);
        m_labelControlUnlicensed.Appearance.ForeColor = Color.Gray;
        m_labelControlUnlicensed.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        m_labelControlUnlicensed.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
        m_labelControlUnlicensed.AutoSizeMode = LabelAutoSizeMode.None;
        m_labelControlUnlicensed.Dock = DockStyle.Fill;
        m_labelControlUnlicensed.Location = new Point(0, 0);
        m_labelControlUnlicensed.Name = "m_labelControlUnlicensed";
        m_labelControlUnlicensed.Size = new Size(302, 248);
        m_labelControlUnlicensed.TabIndex = 0;
        m_labelControlUnlicensed.Visible = false;

        components = new System.ComponentModel.Container();
        AutoScaleMode = AutoScaleMode.Font;

        ResumeLayout(false);
    }
    #endregion
}
