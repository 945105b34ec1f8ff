/*
 * Keeps a drop-down button and a LayoutMatrixControl in step with the plot model's display mode;
 * the button's popup menu offers two check items, group all and ungroup all. Setting Plot detaches
 * handlers from the previous plot, passes the new plot to the matrix control, updates the view
 * from the model and then subscribes to the model's display-mode and overlaid-element added and
 * removed events. Each of those events reruns ApplyModelToView, which writes the current grouping
 * name into the button and shows or hides the matrix control. The menu handlers only change the
 * model's display mode through Plot.ExecuteTask; the button text is refreshed only when the model
 * raises DisplayModeChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Utility;

// ReSharper disable once CheckNamespace
namespace ch.AlraBex.Lantaria.Client.Plot
{
    public partial class LayoutControl : XtraUserControl
    {        
        private Plot m_plot;
        private XtraUserControl m_parentControl;
        /// <summary>
        /// Maps each grouping type to its menu item so OnPopupMenuPopup can set which item shows as
        /// checked. PopulateComboBoxGrouping fills it once with two entries, and adding the same
        /// key twice would throw.
        /// </summary>
        private readonly Dictionary<GroupingType, BarButtonItem> m_barButtonItems = new Dictionary<GroupingType, BarButtonItem>();
        private readonly Logger _logger = LoggerProvider.GetLogger(nameof(LayoutMatrixControl));

        #region Constructors

        public LayoutControl()
        {
            InitializeComponent();
            // The menu items need m_barManager and m_popupMenuGrouping, which exist only after
            // InitializeComponent, so this order must hold.
            PopulateComboBoxGrouping();
        }

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            // Runs before base disposal so the plot model stops holding references to this
            // control's handlers; it does nothing when no plot is set.
            UnsubscribePlotModelEvents();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Setting null clears the matrix control's plot but leaves the button showing its last
        /// text, because ApplyModelToView is skipped.
        /// </summary>
        public Plot Plot
        {
            get { return m_plot; }
            set
            {
                if (m_plot != null)
                {
                    // Handlers must come off the old model first, or its events would keep driving
                    // this view after the swap.
                    UnsubscribePlotModelEvents();
                }

                m_plot = value;
                // ReSharper disable once NullCheckOfNonNullableValue
                m_layoutMatrixControl.Plot = m_plot;

                if (m_plot != null)
                {
                    // The view is synced before subscribing, so it reflects the current mode even
                    // if the model never raises an event.
                    ApplyModelToView();
                    SubscribePlotModelEvents();
                }
            }
        }

        /// <summary>
        /// The value is forwarded to the matrix control and is also the first argument that both
        /// menu handlers pass to Plot.ExecuteTask.
        /// </summary>
        public XtraUserControl ParentControl
        {
            get { return m_parentControl; }
            set
            {
                m_parentControl = value;
                m_layoutMatrixControl.ParentControl = m_parentControl;
            }
        }

        /// <summary>
        /// Null or empty text removes the icon and the tooltip. Any other text shows a 16x16
        /// question icon at the button's left with the text as its tooltip. The getter reads the
        /// button directly, without marshalling to the UI thread.
        /// </summary>
        public string GroupingComboBoxInfoToolTip
        {
            get
            {
                return m_dropDownButtonGrouping.ToolTip;
            }
            set
            {
                Action action = () =>
                        {
                            if (string.IsNullOrEmpty(value))
                            {
                                m_dropDownButtonGrouping.Image = null;
                                m_dropDownButtonGrouping.ToolTip = string.Empty;
                            }
                            else
                            {
                                m_dropDownButtonGrouping.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
                                m_dropDownButtonGrouping.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleLeft;
                                m_dropDownButtonGrouping.ToolTip = value;
                            }
                        };

                // The setter may be called from any thread; InvokeIfRequired runs the action on
                // the control's thread.
                this.InvokeIfRequired(action);
            }
        }

        #endregion

        #region Events handling

        /// <summary>
        /// Logs the click and then, through Plot.ExecuteTask, sets the display mode to Separated
        /// while a MouseMessageFilter on the owning form is held. It reads m_plot.Name, so a plot
        /// must already be set.
        /// </summary>
        private void OnUngroupAllClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(LayoutControl), "Ungroup all clicked.", new object[] { m_plot.Name });

            Plot.ExecuteTask(ParentControl, 
                             () =>
                                 {
                                     using (new MouseMessageFilter(this.FindForm()))
                                     {
                                         Plot.PlotViewModel.PlotModel.DisplayMode = PlotDisplayMode.Separated;
                                     
                                     }
                                 },
                             _logger,
                             "Changing Y Axis Layout mode to PlotDisplayMode.SingleGrid BEGIN.",
                             true,
                             null);
        }

        /// <summary>
        /// Same flow as OnUngroupAllClick, but it sets the mode to Overlaid.
        /// </summary>
        private void OnGroupAllClick(object sender, ItemClickEventArgs e)
        {
            UserActionLogger.Log(nameof(LayoutControl), "Group all clicked.", new object[] { m_plot.Name });

            Plot.ExecuteTask(ParentControl, 
                             () =>
                                 {
                                     using (new MouseMessageFilter(this.FindForm()))
                                     {
                                         Plot.PlotViewModel.PlotModel.DisplayMode = PlotDisplayMode.Overlaid;

                                     }
                                 },
                             _logger,
                             "Changing Y Axis Layout mode to PlotDisplayMode.GroupedByPhysicalQuantity BEGIN.",
                             true,
                             null);
        }
        
        /// <summary>
        /// Toggles the drop-down, so a second click closes it instead of reopening it.
        /// </summary>
        private void OnDropDownButtonGroupingClick(object sender, EventArgs e)
        {
            if (m_dropDownButtonGrouping.IsOpened)
            {
                m_dropDownButtonGrouping.HideDropDown();
            }
            else
            {
                m_dropDownButtonGrouping.ShowDropDown();
            }
        }

        #endregion
        #region Model Events Handling
        /// <summary>
        /// All three model handlers ignore their event data and route to ApplyModelToView on the
        /// control's thread.
        /// </summary>
        private void OnPlotModelDisplayModeChanged(object sender, EventArgs e)
        {
            this.InvokeIfRequired(ApplyModelToView);
        }

        private void OnPlotModelOverlaidAxisSystemElementsRemoved(object sender, AxisSystemElementsRemovedEventArgs axisSystemElementsRemovedEventArgs)
        {
            this.InvokeIfRequired(ApplyModelToView);
        }

        private void OnPlotModelOverlaidAxisSystemElementsAdded(object sender, AxisSystemElementsAddedEventArgs axisSystemElementsAddedEventArgs)
        {
            this.InvokeIfRequired(ApplyModelToView);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Runs each time the menu opens. It marks the item whose key equals the current grouping
        /// type as down and clears the others, so the check state follows mode changes made
        /// elsewhere. If the type has no entry in m_barButtonItems, no item is down.
        /// </summary>
        private void OnPopupMenuPopup(object sender, EventArgs e)
        {
            var displayMode = Plot.PlotViewModel.PlotModel.DisplayMode;
            var selectedGroupingType = displayMode.GetGroupingType();

            foreach (var key in m_barButtonItems.Keys)
            {
                m_barButtonItems[key].Down = key.Equals(selectedGroupingType);
            }
        }

        /// <summary>
        /// The display mode is read on the calling thread, but the UI changes are queued with
        /// BeginInvokeInMainThread, so the view may change only after this method returns.
        /// </summary>
        private void ApplyModelToView()
        {
            var displayMode = Plot.PlotViewModel.PlotModel.DisplayMode;
            var selectedGroupingType = displayMode.GetGroupingType();

            Action action = () =>
                            {
                                this.m_dropDownButtonGrouping.Text = selectedGroupingType.Name;
                                this.m_dropDownButtonGrouping.Tag = selectedGroupingType;

                                // In ungroup-all mode the matrix control is always shown.
                                if (selectedGroupingType == GroupingType.UngroupAll)
                                {
                                    ShowLayoutMatrixControl();
                                    return;
                                }

                                // In any other mode the matrix control appears only when the
                                // current Y axis mode has more than one overlaid element; with a
                                // count of 0 or 1 it is hidden.
                                if (Plot.PlotViewModel.PlotModel.OverlaidAxisSystemElements[Plot.PlotViewModel.PlotModel.YAxisMode].Count() <= 1)
                                {
                                    HideLayoutMatrixControl();
                                    return;
                                }

                                ShowLayoutMatrixControl();                                
                            };

            this.BeginInvokeInMainThread(action);
        }

        private void HideLayoutMatrixControl()
        {
            this.m_layoutMatrixControl.Visible = false;
            // Column 1 is the 7-pixel gap between the button and the matrix control. Setting it to
            // 0 while the matrix is hidden lets the auto-sized panel shrink to the button's width.
            this.m_tableLayoutPanelComboBoxes.ColumnStyles[1].Width = 0;
        }
        
        private void ShowLayoutMatrixControl()
        {
            this.m_layoutMatrixControl.Visible = true;
            this.m_tableLayoutPanelComboBoxes.ColumnStyles[1].Width = 7;
        }

        private void PopulateComboBoxGrouping()
        {
            // A check-style item tagged with its grouping type, so OnPopupMenuPopup can set its
            // Down state.
            var groupAllButtonItem = new BarButtonItem(this.m_barManager, GroupingType.GroupAll.Name) { Tag = GroupingType.GroupAll, Alignment = BarItemLinkAlignment.Left, ButtonStyle = BarButtonStyle.Check};
            groupAllButtonItem.ItemClick += OnGroupAllClick;
            
            m_popupMenuGrouping.AddItem(groupAllButtonItem);
            m_barButtonItems.Add(GroupingType.GroupAll, groupAllButtonItem);

            var ungroupAllButtonItem = new BarButtonItem(this.m_barManager, GroupingType.UngroupAll.Name) { Tag = GroupingType.UngroupAll, Alignment = BarItemLinkAlignment.Left, ButtonStyle = BarButtonStyle.Check};
            ungroupAllButtonItem.ItemClick += OnUngroupAllClick;
            
            m_popupMenuGrouping.AddItem(ungroupAllButtonItem);
            m_barButtonItems.Add(GroupingType.UngroupAll, ungroupAllButtonItem);            
        }

        #endregion
        
        #region Model Change Handling

        /// <summary>
        /// Does nothing when Plot is null. It subscribes to removal and addition events for all
        /// three overlaid variants, so matrix visibility follows the element count in whichever
        /// variant is active.
        /// </summary>
        private void SubscribePlotModelEvents()
        {
            if (Plot == null)
            {
                return;
            }

            Plot.PlotViewModel.PlotModel.DisplayModeChanged += OnPlotModelDisplayModeChanged;

            Plot.PlotViewModel.PlotModel.OverlaidSingleAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;
            Plot.PlotViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;
            Plot.PlotViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsRemoved += OnPlotModelOverlaidAxisSystemElementsRemoved;

            Plot.PlotViewModel.PlotModel.OverlaidSingleAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
            Plot.PlotViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
            Plot.PlotViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsAdded += OnPlotModelOverlaidAxisSystemElementsAdded;
        }

        /// <summary>
        /// Must mirror SubscribePlotModelEvents handler for handler; any handler left attached
        /// would keep the model calling into this control.
        /// </summary>
        private void UnsubscribePlotModelEvents()
        {
            if (Plot == null)
            {
                return;
            }

            Plot.PlotViewModel.PlotModel.DisplayModeChanged -= OnPlotModelDisplayModeChanged;

            Plot.PlotViewModel.PlotModel.OverlaidSingleAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;
            Plot.PlotViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;
            Plot.PlotViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsRemoved -= OnPlotModelOverlaidAxisSystemElementsRemoved;

            Plot.PlotViewModel.PlotModel.OverlaidSingleAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
            Plot.PlotViewModel.PlotModel.OverlaidGroupedByPhysicalQuantityAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
            Plot.PlotViewModel.PlotModel.OverlaidOnePerCurveAxisSystemElementsAdded -= OnPlotModelOverlaidAxisSystemElementsAdded;
        }
        
        #endregion
    }
}
