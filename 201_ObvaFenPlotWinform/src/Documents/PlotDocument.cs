/*
 * Hosts a plot control inside a document and switches what it shows according to the view model's
 * licensing state. The constructor wires the view model's name, licensing and display events,
 * assigns the plot once, builds a gray label for the unlicensed state, and then copies the display
 * flag to the plot. While unlicensed, the control, menu, printing and GUI-state members return
 * null or empty values, and a licensing change either reactivates the plot or detaches it and
 * shows the label. Keys reach ProcessKey through ProcessCmdKey; cursor moves and deletes run as
 * tasks under a lock and a flag that makes ProcessCmdKey swallow further keys until the work
 * finishes.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using JetBrains.Annotations;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using DevExpress.Data;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Print;
using ch.AlraBex.Lantaria.Logging;
using ObvaFen.Plot.Winform.ViewModel;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;

#endregion

namespace ObvaFen.Plot.Winform.Documents
{
	[UsedImplicitly]
	public partial class PlotDocument : SeriesDocument
	{
		#region Fields

		/// <summary>
		/// Shared by every instance; it logs exceptions caught in ProcessKey and is passed to
		/// ExecuteTask so failures inside key tasks are logged too.
		/// </summary>
		private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(nameof(PlotDocument));

		/// <summary>
		/// Assigned once through the Plot setter and set back to null in Dispose, which is why most
		/// members below check it for null first.
		/// </summary>
		private ch.AlraBex.Lantaria.Client.Plot.Plot m_plot;
		/// <summary>
		/// Taken by both ProcessKeyAction and ProcessKeyActionWithPlotTask, so a cursor move and a
		/// series delete never run their actions at the same time.
		/// </summary>
		private readonly object m_processingLock = new object();
		/// <summary>
		/// True only while a key action runs inside the lock; ProcessCmdKey reports any key as
		/// handled while it is set, so keystrokes arriving in that window are dropped, not queued.
		/// </summary>
		private bool m_isProcessingKey;

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Shown in place of the plot when the document is unlicensed; its text follows
		/// LicensingErrorMessageChanged, and it starts hidden and outside the Controls collection.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl m_labelControlUnlicensed;

		#endregion

		#region Events

		/// <summary>
		/// Raised with this document as sender whenever the view model reports a new document name.
		/// </summary>
		public override event EventHandler<IDocument, EventArgs> DocumentNameChanged;

		#endregion

		#region Properties

		/// <summary>
		/// Returns null while unlicensed, so callers get no series control even when a plot exists;
		/// when licensed it returns the plot, which may itself be null.
		/// </summary>
		public override ISeriesControlUI Control
		{
			get
			{
                if (!SeriesDocumentViewModel.IsLicensed)
                {
                    return null;
                }
				return m_plot;
			}
		}

		public ch.AlraBex.Lantaria.Client.Plot.Plot Plot
		{
			get => m_plot;
            // Throws on any assignment once a plot is stored, so the plot can only be set once.
            // Activation happens here only when already licensed; otherwise it waits for
            // OnPlotDocumentIsLicensedChanged.
            set
            {
                if (m_plot != null)
                {
                    throw new InvalidOperationException("m_plot was already set, it shouldn't be set more then once");
                }
                m_plot = value;

                if (m_plot != null && SeriesDocumentViewModel.IsLicensed)
                {
                    ActivatePlot();
                }
            }
		}

        /// <summary>
        /// A new empty array comes back when unlicensed or when no plot exists, so callers can
        /// enumerate without a null check.
        /// </summary>
        public override IEnumerable<BarItemLink> PopupMenuItems
		{
			get
			{
                if (!SeriesDocumentViewModel.IsLicensed || m_plot == null)
                {
                    return new BarItemLink[0];
                }
                else
                {
                    return this.m_plot.PopupMenuItems;
                }
			}
		}

		/// <summary>
		/// Follows the same rule as PopupMenuItems: an empty array unless licensed and a plot is
		/// present.
		/// </summary>
		public override IEnumerable<BarItemLink> ToolbarMenuItems
		{
			get
			{
				if (!SeriesDocumentViewModel.IsLicensed || m_plot == null)
				{
					return new BarItemLink[0];
				}
				else
				{
					return this.m_plot.ToolbarMenuItems;
				}
			}
		}

		public override string GlobalTimeRangeAdditionalInformation => m_plot.PlotViewModel.GlobalTimeRangeAdditionalInformation;

		#endregion

		#region Constructors

		public PlotDocument(PlotDocumentViewModel seriesDocumentViewModel, ch.AlraBex.Lantaria.Client.Plot.Plot plot)
			: base()
		{
            // The view model must be assigned before Plot below, because the Plot setter reads
            // IsLicensed from it.
            SeriesDocumentViewModel = seriesDocumentViewModel;
            SeriesDocumentViewModel.DocumentNameChanged += OnSeriesDocumentViewModelDocumentNameChanged;

            // Goes through the setter, so a licensed view model activates the plot right here,
            // before the label exists.
            Plot = plot;

			RegisterViewModelEvents();

			// Creates m_labelControlUnlicensed; until this line the label field is still null.
			InitializeComponent();

            // Dereferences m_plot directly, so the plot argument must be non-null for construction
            // to succeed.
            m_plot.IsDisplayed = SeriesDocumentViewModel.IsDisplayed;

            // The document itself cannot take focus by selection; keys still arrive through
            // ProcessCmdKey, which WinForms calls up the parent chain from the focused child
            // control.
            SetStyle(ControlStyles.Selectable, false);
		}

		#endregion

		#region Methods

		/// <inheritdoc />
		public override ch.AlraBex.Lantaria.Client.Plot.GuiState GuiState
		{
			// Null means no state to save: it is returned when unlicensed or when there is no
			// plot.
			get
			{
                if (!SeriesDocumentViewModel.IsLicensed || m_plot == null)
                {
                    return null;
                }
                else
                {
                    return m_plot.GetGuiState();
                }
			}
			// The value is cast with as, so a state of any other type reaches SetGuiState as null;
			// nothing happens without a plot.
			set => m_plot?.SetGuiState(value as PlotGuiState);
		}

		/// <inheritdoc />
		public override void HandleActiveConfigurationChanged()
		{
			// Forwarded to the plot; a no-op when no plot is set, as are the activation handlers
			// below.
			m_plot?.HandleActiveConfigurationChanged();
		}

		public override void HandleActivation()
		{
			m_plot?.HandleActivation();
		}

		public override void HandleDeactivation()
		{
			m_plot?.HandleDeactivation();
		}

        /// <inheritdoc />
        public override List<IPrintableItem> PrintableItems
        {
            // Builds a new list on each call, holding the plot as its single item when licensed
            // and nothing otherwise.
            get
            {
                if (!SeriesDocumentViewModel.IsLicensed)
                {
                    return new List<IPrintableItem>();
                }
                else
                {
                    return new List<IPrintableItem>() { Plot };
                }
            }
        }

        /// <inheritdoc />
        public override IPrintableItem ActivePrintableItem
        {
            // Null while unlicensed, otherwise the same plot that PrintableItems returns.
            get
            {
                if (!SeriesDocumentViewModel.IsLicensed)
                {
                    return null;
                }
                else
                {
                    return Plot;
                }
            }
        }

		/// <summary>
		/// While a key action is still running every key is swallowed; otherwise ProcessKey gets
		/// first pick and the base class sees the key only when ProcessKey returns false.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (m_isProcessingKey)
			{
				return true;
			}

			return ProcessKey(keyData) || base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void Dispose(bool disposing)
		{
			// Handlers are detached before anything is disposed, so no plot or view model event
			// reaches this document during teardown.
			UnregisterPlotEvents();
			UnregisterViewModelEvents();

			if (disposing)
			{
				components?.Dispose();
			}
            m_labelControlUnlicensed.Dispose();
            if (m_plot != null)
            {
                // Clearing the field after disposal turns the null-guarded forwarders above into
                // no-ops for any later call.
                m_plot.Dispose();
                m_plot = null;
            }

			base.Dispose(disposing);
		}

        /// <summary>
        /// Controls are replaced on the UI thread, and Dock and Visible are set there as well.
        /// </summary>
        private void SetControl(Control control)
        {
            // Marshals to the UI thread when needed, since the licensing handler can run on
            // another thread. Controls.Clear only removes the previous plot or label from the
            // collection; it does not dispose it.
            this.InvokeIfRequired(() =>
            {
                Controls.Clear();
                Controls.Add(control);
                control.Dock = DockStyle.Fill;
                control.Visible = true;
            });
        }

		/// <summary>
		/// Requires a plot and throws otherwise. It stops the time range controller, uninitializes
		/// the quality controller and drops event handlers before cutting the plot's links to this
		/// document.
		/// </summary>
		private void DeactivatePlot()
		{
			if (m_plot == null)
			{
				throw new InvalidOperationException("m_plot must be set before it can be used");
			}
			TimeRangeController.Deactivate();
			QualityController.Uninitialize();
			UnregisterPlotEvents();
			// Separate the printable items to avoid saving information that do not come from this document
			m_plot.PrintableContainer = null;
			// Separate the plot from the document to avoid saving information that do not come from this document
			m_plot.SummaryBar.SeriesDocument = null;
		}

		/// <summary>
		/// Does nothing without a plot; besides the drag handlers it asks the view model to attach
		/// its own plot view model events.
		/// </summary>
		private void RegisterPlotEvents()
		{
			if (m_plot != null)
			{
				m_plot.DragEnter += OnPlotDragEnter;
				m_plot.DragDrop += OnPlotDragDrop;
			
                SeriesDocumentViewModel.RegisterPlotViewModelEvents();
            }
		}

		/// <summary>
		/// Mirrors RegisterPlotEvents step for step, including the view model call, and is likewise
		/// skipped when no plot exists.
		/// </summary>
		private void UnregisterPlotEvents()
		{
            if (m_plot != null)
            {
                m_plot.DragEnter -= OnPlotDragEnter;
                m_plot.DragDrop -= OnPlotDragDrop;
            
                SeriesDocumentViewModel.UnregisterPlotViewModelEvents();
            }
		}

		/// <summary>
		/// Subscribes only when the view model is a PlotDocumentViewModel, which the constructor's
		/// parameter type guarantees for the value it assigns.
		/// </summary>
		private void RegisterViewModelEvents()
		{
			if (SeriesDocumentViewModel is PlotDocumentViewModel plotDocumentViewModel)
			{
				plotDocumentViewModel.LicensingErrorMessageChanged += OnPlotDocumentLicensingErrorMessageChanged;
                plotDocumentViewModel.IsDisplayedChanged += OnPlotDocumentIsDisplayedChanged;
                plotDocumentViewModel.IsLicensedChanged += OnPlotDocumentIsLicensedChanged;
			}
		}

		private void UnregisterViewModelEvents()
		{
			if (SeriesDocumentViewModel is PlotDocumentViewModel plotDocumentViewModel)
			{
				plotDocumentViewModel.LicensingErrorMessageChanged -= OnPlotDocumentLicensingErrorMessageChanged;
				plotDocumentViewModel.IsDisplayedChanged -= OnPlotDocumentIsDisplayedChanged;
                plotDocumentViewModel.IsLicensedChanged -= OnPlotDocumentIsLicensedChanged;
            }
		}

		/// <summary>
		/// Returns true when the key was handled here, false to pass it to the base class. Nothing
		/// is handled while unlicensed or without a plot.
		/// </summary>
		private bool ProcessKey(Keys keyData)
		{
            try
            {
                if (SeriesDocumentViewModel.IsLicensed && Plot != null)
                {
                    // Modifier flags and the key code share one value; for Ctrl+Left, keyData is
                    // Keys.Control | Keys.Left, so this flag is true and keyData & Keys.KeyCode
                    // below yields Keys.Left.
                    var isControlPressed = (keyData & Keys.Control) == Keys.Control;
                    var isShiftPressed = (keyData & Keys.Shift) == Keys.Shift;
                    var plotModel = Plot.PlotViewModel.PlotModel;
                    // Charts that support a specific value step through their data directly on
                    // Shift or Ctrl arrows; plain arrows use the data cursor there only when a
                    // single or dual cursor is supported.
                    var isSpecificValueChart = plotModel.SupportsSpecificValue;
                    var supportDataCursor = SupportDataCursor(plotModel);

                    switch (keyData & Keys.KeyCode)
                    {
                        case Keys.Left:
                            {
                                // Shift is tested before Ctrl, so Ctrl+Shift+Left follows the
                                // Shift branch.
                                if (isShiftPressed)
                                {
                                    UserActionLogger.Log("Process key", "Shift+left key pressed on document {0}", SeriesDocumentViewModel.DocumentName);

                                    if (isSpecificValueChart)
                                    {
                                        plotModel.SetPreviousData();
                                        return true;
                                    }
                                    // On other charts the data cursor moves instead; the two flags
                                    // are (false, true) for Shift here and (true, false) for Ctrl
                                    // below.
                                    ProcessKeyAction(() =>
                                    {
                                        DataCursorController.ProcessKeyLeft(plotModel, false, true);
                                    });
                                }
                                else if (isControlPressed)
                                {
                                    UserActionLogger.Log("Process key", "Ctrl+left key pressed on document {0}", SeriesDocumentViewModel.DocumentName);

                                    if (isSpecificValueChart)
                                    {
                                        plotModel.SetFirstData();
                                        return true;
                                    }
                                    ProcessKeyAction(() =>
                                    {
                                        DataCursorController.ProcessKeyLeft(plotModel, true, false);
                                    });
                                }
                                else
                                {
                                    UserActionLogger.Log("Process key", "Left key pressed on document {0}", SeriesDocumentViewModel.DocumentName);

                                    if (isSpecificValueChart)
                                    {
                                        if (supportDataCursor)
                                        {
                                            ProcessKeyAction(() =>
                                            {
                                                DataCursorController.ProcessKeyLeft(plotModel, false, false);
                                            });
                                        }
                                        else
                                        {
                                            plotModel.SetPreviousData();
                                        }
                                    }
                                    else
                                    {
                                        ProcessKeyAction(() =>
                                        {
                                            DataCursorController.ProcessKeyLeft(plotModel, false, false);
                                        });
                                    }
                                }
                                // Every Left variant counts as handled, even though the cursor
                                // move may still be running as a queued task.
                                return true;
                            }
                        case Keys.Right:
                            {
                                // Same branching as Left, with SetNextData and SetLastData taking
                                // the place of SetPreviousData and SetFirstData.
                                if (isShiftPressed)
                                {
                                    UserActionLogger.Log("Process key", "Shift+right key pressed on document {0}", SeriesDocumentViewModel.DocumentName);


                                    if (isSpecificValueChart)
                                    {
                                        plotModel.SetNextData();
                                        return true;
                                    }
                                    ProcessKeyAction(() =>
                                    {
                                        DataCursorController.ProcessKeyRight(plotModel, false, true);
                                    });
                                }
                                else if (isControlPressed)
                                {
                                    UserActionLogger.Log("Process key", "Ctrl+right key pressed on document {0}", SeriesDocumentViewModel.DocumentName);

                                    if (isSpecificValueChart)
                                    {
                                        plotModel.SetLastData();
                                        return true;
                                    }
                                    ProcessKeyAction(() =>
                                    {
                                        DataCursorController.ProcessKeyRight(plotModel, true, false);
                                    });
                                }
                                else
                                {
                                    UserActionLogger.Log("Process key", "Right key pressed on document {0}", SeriesDocumentViewModel.DocumentName);

                                    if (isSpecificValueChart)
                                    {
                                        if (supportDataCursor)
                                        {
                                            ProcessKeyAction(() =>
                                            {
                                                DataCursorController.ProcessKeyRight(plotModel, false, false);
                                            });
                                        }
                                        else
                                        {
                                            plotModel.SetNextData();
                                        }
                                    }
                                    else
                                    {
                                        ProcessKeyAction(() =>
                                        {
                                            DataCursorController.ProcessKeyRight(plotModel, false, false);
                                        });
                                    }
                                }
                                return true;
                            }
                        case Keys.Up:
                            {
                                // Up and Down have no specific-value branch; both modifier flags
                                // go straight to the data cursor controller.
                                UserActionLogger.Log("Process key", "Up key pressed on document {0}, isControlPressed={1}, isShiftPressed={2}", SeriesDocumentViewModel.DocumentName, isControlPressed, isShiftPressed);

                                ProcessKeyAction(() =>
                                {
                                    DataCursorController.ProcessKeyUp(plotModel, isControlPressed, isShiftPressed);
                                });
                                return true;
                            }
                        case Keys.Down:
                            {
                                UserActionLogger.Log("Process key", "Down key pressed on document {0}, isControlPressed={1}, isShiftPressed={2}", SeriesDocumentViewModel.DocumentName, isControlPressed, isShiftPressed);

                                ProcessKeyAction(() =>
                                {
                                    DataCursorController.ProcessKeyDown(plotModel, isControlPressed, isShiftPressed);
                                });
                                return true;
                            }
                        case Keys.Delete:
                            {
                                UserActionLogger.Log("Process key", "Delete key pressed on document {0}", SeriesDocumentViewModel.DocumentName);

                                // Runs as a task on the plot through ProcessKeyActionWithPlotTask,
                                // so deletion does not pause data command processing.
                                ProcessKeyActionWithPlotTask(() =>
                                {
                                    m_plot.PlotViewModel.PlotDataManager.RemoveSelectedSeries(plotModel);
                                });
                                return true;
                            }
                        case Keys.Add:
                            {
                                // Only Ctrl with the numeric keypad plus zooms; plus without Ctrl
                                // returns false and goes on to the base class.
                                if (isControlPressed)
                                {
                                    UserActionLogger.Log("Process key", "Ctrl+plus key pressed on document {0}", SeriesDocumentViewModel.DocumentName);
                                    Plot.PlotViewModel.ZoomIn();
                                    return true;
                                }
                                return false;
                            }
                        case Keys.Subtract:
                            {
                                if (isControlPressed)
                                {
                                    UserActionLogger.Log("Process key", "Ctrl+minus key pressed on document {0}", SeriesDocumentViewModel.DocumentName);
                                    Plot.PlotViewModel.ZoomOut();
                                    return true;
                                }
                                return false;
                            }
                        case Keys.Escape:
                            {
                                UserActionLogger.Log("Process key", "Esc key pressed on document {0}", SeriesDocumentViewModel.DocumentName);
                                // Escape always counts as handled and resets the zoom whatever the
                                // modifiers.
                                Plot.PlotViewModel.ResetZoom();
                                return true;
                            }
                        case Keys.PageUp:
                            {
                                // Plot page should be decreased
                                if (Plot.CurrentPage > 1)
                                {
                                    UserActionLogger.Log("Process key", "PageUp key pressed on document {0}", SeriesDocumentViewModel.DocumentName);
                                    Plot.CurrentPage--;
                                }
                                return true;
                            }
                        case Keys.PageDown:
                            {
                                // Plot page should be increased
                                if (Plot.CurrentPage < Plot.PageCount)
                                {
                                    UserActionLogger.Log("Process key", "PageDown key pressed on document {0}", SeriesDocumentViewModel.DocumentName);
                                    Plot.CurrentPage++;
                                }
                                return true;
                            }
                        case Keys.Home:
                            {
                                // First plot page should be displayed
                                if (Plot.CurrentPage > 1)
                                {
                                    UserActionLogger.Log("Process key", "Home key pressed on document {0}", SeriesDocumentViewModel.DocumentName);
                                    Plot.CurrentPage = 1;
                                }
                                return true;
                            }
                        case Keys.End:
                            {
                                // Last plot page should be displayed
                                if (Plot.CurrentPage < Plot.PageCount)
                                {
                                    UserActionLogger.Log("Process key", "End key pressed on document {0}", SeriesDocumentViewModel.DocumentName);
                                    Plot.CurrentPage = Plot.PageCount;
                                }
                                return true;
                            }
                        default:
                            {
                                // Every other key is left to the base class.
                                return false;
                            }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the key reported unhandled, so base.ProcessCmdKey
                // still gets a chance at it.
                _logger.Error(ex, null);
                return false;
            }
        }

		/// <summary>
		/// True when the owner supports a single or a dual data cursor; false when unlicensed or
		/// when no owner is given.
		/// </summary>
		private bool SupportDataCursor(IDataCursorOwner dataCursorOwner)
		{
			if (SeriesDocumentViewModel.IsLicensed && dataCursorOwner != null)
			{
				return dataCursorOwner.SupportedDataCursorTypes.Any(c => c.Equals(DataCursorType.SingleDataCursor) || c.Equals(DataCursorType.DualDataCursor));
			}
			else
			{
				return false;
			}
		}

		private void ProcessKeyAction(Action action)
		{
			// The action runs as a task on the document with errors sent to the shared logger; the
			// lock keeps key actions from overlapping.
			this.ExecuteTask(() =>
			{
				lock (m_processingLock)
				{
					m_isProcessingKey = true;

					// Pausing the data command processing is needed to delay the data handling when the data points are modified to take into account the current view that is set in the Data point modified change event handler
					Plot.PlotViewModel.PlotModel.PauseDataCommandProcessing();

					try
					{
						action();
					}
					finally
					{
						// Resume happens in finally so an exception in the action cannot leave
						// data command processing paused, and the flag is cleared only after the
						// resume.
						Plot.PlotViewModel.PlotModel.ResumeDataCommandProcessing();
						m_isProcessingKey = false;
					}
				}
			}, _logger);
		}

		/// <summary>
		/// Runs the action as a task on the plot rather than on the document. There is no pause of
		/// data command processing here; m_isProcessingKey is cleared in a finally block, even
		/// when the action throws.
		/// </summary>
		private void ProcessKeyActionWithPlotTask(Action action)
		{
			Plot.ExecuteTask(() =>
			{
				lock (m_processingLock)
				{
					// Set inside the lock, so the flag reflects a running action only once this
					// task actually holds the lock.
					m_isProcessingKey = true;
					try
					{
						action();
					}
					finally
					{
						m_isProcessingKey = false;
					}
				}
			}, _logger);
		}

		#endregion

		#region Event handling

		private void OnSeriesDocumentViewModelDocumentNameChanged(IDocumentViewModel sender, EventArgs args)
		{
			// The view model's event arguments are passed on unchanged; only the sender becomes
			// this document.
			DocumentNameChanged?.Invoke(this, args);
		}

        private void OnPlotDocumentIsDisplayedChanged(object sender, bool newValue)
        {
            // Copies the new display flag onto the plot, as the constructor does for the initial
            // value; m_plot is used here without a null check.
            m_plot.IsDisplayed = newValue;
        }

        private void OnPlotDocumentIsLicensedChanged(SeriesDocumentViewModel sender, EventArgs args)
        {
            // Regaining a license reactivates an existing plot; losing it detaches the plot and
            // puts the label in its place. Both branches end by notifying listeners.
            if (SeriesDocumentViewModel.IsLicensed)
            {
				if (m_plot != null)
				{
					ActivatePlot();
				}
            }
            else
            {
				if (m_plot != null)
				{
					DeactivatePlot();
				}
				SetControl(m_labelControlUnlicensed);
			}

            NotifyIsLicensedChanged();
        }

		private void OnPlotDocumentLicensingErrorMessageChanged(object sender, string newValue)
		{
			// The label text is set on the UI thread, because the message can change from another
			// thread.
			this.InvokeIfRequired(() =>
			{
				m_labelControlUnlicensed.Text = newValue;
			});
		}

        private void OnPlotDragEnter(object sender, DragEventArgs args)
        {
            // Logs the action and hands the drag arguments on unchanged.
            UserActionLogger.Log("Data drag", "Drag enter on document {0}", SeriesDocumentViewModel.DocumentName);
            NotifyDataAreaDragEnter(args);
        }

        private void OnPlotDragDrop(object sender, DragEventArgs args)
        {
            // The data is read as DragDropArgs only for logging; any other payload gives null and
            // an empty name list.
            var dragDropArgs = args.Data.GetData(typeof(DragDropArgs)) as DragDropArgs;
			var configurationNodeNames = new List<string>();
            if (dragDropArgs != null)
            {
                if (dragDropArgs.ConfigurationNodes.Any())
                {
                    // Each configuration node becomes a readable hierarchy string in the dropped
                    // view; the out value is discarded.
                    configurationNodeNames = dragDropArgs.ConfigurationNodes.Select(n => n.GetStringHierarchy(dragDropArgs.ConfigurationView, false, false, false, out _)).ToList();
                }
            }

            // Names are joined with " and "; with no nodes the log entry simply ends without
            // names, and the drop is forwarded either way.
            UserActionLogger.Log("User drag - drop in plot", "Drop on document {0} of nodes {1}", SeriesDocumentViewModel.DocumentName, string.Join(" and ", configurationNodeNames));

            NotifyDataAreaDragDrop(args);
        }

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Builds the unlicensed label (gray, centered, no wrap, docked to fill and hidden) and
		/// sets the document's own size and scaling; the label is added to Controls only later, by
		/// SetControl.
		/// </summary>
		private void InitializeComponent()
		{
			m_labelControlUnlicensed = new DevExpress.XtraEditors.LabelControl();
			SuspendLayout();
			// 
			// m_labelControlUnlicensed
			// 
			m_labelControlUnlicensed.Appearance.Font = new System.Drawing.Font(DevExpress.Utils.AppearanceObject.DefaultFont.FontFamily, 12.35F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			m_labelControlUnlicensed.Appearance.ForeColor = System.Drawing.Color.Gray;
			m_labelControlUnlicensed.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			m_labelControlUnlicensed.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			m_labelControlUnlicensed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			m_labelControlUnlicensed.Dock = DockStyle.Fill;
			m_labelControlUnlicensed.Location = new System.Drawing.Point(0, 0);
			m_labelControlUnlicensed.Name = nameof(m_labelControlUnlicensed);
			m_labelControlUnlicensed.Size = new System.Drawing.Size(302, 248);
			m_labelControlUnlicensed.TabIndex = 0;
			m_labelControlUnlicensed.Visible = false;
			// 
			// PlotDocument
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Margin = new Padding(0);
			Name = nameof(PlotDocument);
			Size = new System.Drawing.Size(802, 517);
			ResumeLayout(false);
		}

		#endregion
	}
}
