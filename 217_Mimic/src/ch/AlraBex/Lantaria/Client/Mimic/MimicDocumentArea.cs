/*
 * Hosts a mimic drawing surface that works in two modes: a design mode, where an embedded form
 * designer edits, copies, pastes and orders components, and a runtime mode, where components
 * receive live data, events and states. StartDesign and StopDesign attach and detach handlers on
 * the designer's selection and component-change services. StartRunning collects the runtime
 * components, registers their entities with the shared data manager and subscribes this area as a
 * consumer. HandleDataItemsChanges then routes each changed collection to its mapped components on
 * the UI thread and refreshes the group timers, while a ten-second timer resynchronises event
 * subscribers. The two collection maps are guarded by a reader/writer lock, and the reception
 * timestamps are guarded by their own lock object.
 */
#region Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Mimic.Common;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Controls;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.Picture;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator;
using ch.AlraBex.Lantaria.Client.Mimic.Core;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Communication.Client;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Interfaces;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Lormenix.FormDesigner;
using Nevron.UI.WinForm.Controls;
using ExternalException = System.Runtime.InteropServices.ExternalException;
using SocketException = System.Net.Sockets.SocketException;
using Treasury = Lormenix.FormDesigner.Treasury;

#endregion

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    [ToolboxItem(true)]
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
    public partial class MimicDocumentArea : MimicDocument, IDataEntityItemsConsumer<ILantariaDataItem>, ISelectable, IPastable, IMimicAlarmSeverityComponent
    {
        #region Constants and Fields

        /// <summary>
        /// Shared logger for every document area; used where failures are logged instead of
        /// rethrown, such as stopping during Dispose, clipboard reads and event synchronisation.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger("Mimic");
        /// <summary>
        /// Clipboard/drag format key, taken from the full type name of DragDropArgs. The same
        /// string registers the drop handler in StartDesign, unregisters it in StopDesign and reads
        /// the payload in OnEditModeDragDrop, so all three stay consistent.
        /// </summary>
        private static readonly string m_dragdropItemFormat = typeof (DragDropArgs).FullName;
        private readonly MimicDocumentAreaTypeDescriptor _typeDescriptor;
        private bool m_hasRegisteredSpecialEvents;
        private Designer m_designer;
        private Treasury m_treasury;
        private NContextMenu m_mnuContext;
        private NCommand m_cmdChangeTextProperties;
        private NCommand m_cmdDelete;
        private NCommand m_cmdCopy;
        private NCommand m_cmdCut;
        private NCommand m_cmdPaste;
        /// <summary>
        /// Hidden, non-tab-stop label that OnClick adds on demand and makes the active control when
        /// the empty surface is clicked.
        /// </summary>
        private Label m_dummyLabel;
        /// <summary>
        /// Passed to runtime components through MimicRuntimeContext.GuiUpdateRateInMs when they are
        /// started.
        /// </summary>
        private const int GUI_REFRESH_RATE_IN_MS = 250;
        /// <summary>
        /// Interval of the Windows Forms timer that periodically calls
        /// SynchronizeAllEventSubscribers while running.
        /// </summary>
        private const int EVENT_SYNC_RATE_IN_MS = 10000;
        /// <summary>
        /// Floor applied by GetMinUpdateRate: no computed rate below one second is ever returned.
        /// </summary>
        private static readonly TimeSpan _minUpdateRate = TimeSpan.FromSeconds(1);

        /// <summary>
        /// Maps each item collection to the runtime components fed by it. HandleDataItemsChanges
        /// reads it under the read lock, and RegisterItemCollectionForRuntimeComponent adds to it;
        /// it may be null, which GetAllItemCollections handles.
        /// </summary>
        private Dictionary<IDataEntityItemCollection, List<IMimicRuntimeComponent>> _dataEntityItemCollectionToRuntimeComponents;
        /// <summary>
        /// Maps each item collection to the event subscribers that SynchronizeAllEventSubscribers
        /// feeds with the collection's newest static item; guarded by the same lock as the map
        /// above.
        /// </summary>
        private Dictionary<IDataEntityItemCollection, List<IMimicEventsSubscriber>> _dataEntityItemCollectionToEventSubscribers;
        /// <summary>
        /// Last reception time per active static entity, seeded with DateTime.MinValue at
        /// registration and replaced with a new instance at every StartRunning. Its minimum is the
        /// timestamp handed to group timers.
        /// </summary>
        private Dictionary<ILantariaEntityIdentifier, DateTime> _entitiesLastElementReceptionTimestamp;
        /// <summary>
        /// Components whose severity event this area has subscribed to. OnControlAdded and
        /// OnControlRemoved check it so each component is subscribed at most once and unsubscribed
        /// only if subscribed.
        /// </summary>
        private readonly HashSet<IMimicComponent> _eventsSubscribedMimicComponents = new HashSet<IMimicComponent>();
        /// <summary>
        /// Entities gathered during StartRunning; their ids are reference-counted on start and
        /// released on stop, after which the list is cleared.
        /// </summary>
        private readonly List<IDataEntity> _usedDataEntities = new List<IDataEntity>();
        /// <summary>
        /// Recursion-enabled reader/writer lock for both collection maps, so a thread that already
        /// holds it can re-enter without deadlocking.
        /// </summary>
        private readonly ReaderWriterLockSlim _dataEntityItemCollectionsLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private readonly object _entitiesLastElementReceptionTimestampLock = new object();

        /// <summary>
        /// Subset of the cached runtime components that also implement IMimicGroupTimerComponent;
        /// rebuilt in StartRunning and updated on every data change.
        /// </summary>
        private IMimicGroupTimerComponent[] _mimicGroupTimerComponents;
        private System.Windows.Forms.Timer _eventsSyncTimer;
        private AnalysisParameterDialog _analysisParameterDialog;
        /// <summary>
        /// Snapshot query of runtime components taken in StartRunning and reused by StopRunning and
        /// the event/state handlers, so components added later are not included until the next
        /// start.
        /// </summary>
        private IEnumerable<IMimicRuntimeComponent> _runtimeComponents;

        #endregion



        /// <summary>
        /// Returns a list snapshot of the designer container's components, so callers can iterate
        /// while the container changes.
        /// </summary>
        public IEnumerable<IComponent> GetComponents()
        {
            return Designer.DesignerHost.Container.Components.OfType<IComponent>().ToList();
        }

        /// <summary>
        /// Collects the distinct data entities configured on value indicators; returns an empty
        /// list when there are none.
        /// </summary>
        public IEnumerable<IDataEntity> GetAssociatedDataEntities()
        {
            List<IDataEntity> dataEntities = new List<IDataEntity>();

            // In design mode the indicators come from the designer container, otherwise only from
            // the direct child controls. The query is evaluated lazily inside the foreach, so the
            // Contains check already sees entities added earlier in this loop, which keeps the
            // result free of duplicates.
            foreach (IDataEntity e in (m_designer.Active ? GetComponents().Where(c => c is MimicValueIndicator).Cast<MimicValueIndicator>() : Controls.OfType<MimicValueIndicator>()).Select(indicator => indicator.CurrentConfigurationNode as IDataEntity)
                    .Where(dataEntity => dataEntity != null && !dataEntities.Contains(dataEntity)))
            {
                dataEntities.Add(e);
            }

            return dataEntities;
        }


        #region ISeverityComponent Members

        public event EventHandler<IMimicAlarmSeverityComponent, System.EventArgs> HighestAlarmSeverityLevelChanged;

        /// <summary>
        /// A new area gets a fresh unique Id. Control add/remove handlers are wired after
        /// InitializeComponent, so controls created there do not pass through OnControlAdded. The
        /// area also subscribes to active-configuration changes, which is undone in Dispose.
        /// </summary>
        public MimicDocumentArea()
        {
            _typeDescriptor = new MimicDocumentAreaTypeDescriptor(this);
            Id = Utils.GetUniqueLongId();

            InitializeComponent();

            ControlAdded += OnControlAdded;
            ControlRemoved += OnControlRemoved;

            RegisterCoreManagerEvents();
        }

        public SeverityLevel? HighestAlarmSeverityLevel
        {
            get { return null; }
        }

        #endregion

        #region Different Properties

        public override ICustomTypeDescriptor CustomTypeDescriptor
        {
            get { return _typeDescriptor; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Designer Designer
        {
            get { return m_designer; }
        }

        public override bool IsFillColorSupported
        {
            get { return true; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MimicDocumentContainer MimicDocumentContainer { get; set; }

        #endregion

        #region DocumentArea Members

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool AllowDrop
        {
            get
            {
                return base.AllowDrop;
            }
            set
            {
                base.AllowDrop = value;
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Teardown order matters: configuration events are detached first so no restart can occur,
        /// then runtime and design modes are stopped with errors only logged, so disposal always
        /// reaches base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            UnregisterCoreManagerEvents();

            if (IsRunning)
            {
                try
                {
                    StopRuntimeMode();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "An error occurred while stopping the runtime mode.");
                }
            }

            if (IsEditingModeEnabled)
            {
                try
                {
                    StopDesign();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "An error occurred while stopping the design.");
                }
            }

            if (_analysisParameterDialog != null && !_analysisParameterDialog.IsDisposed)
            {
                _analysisParameterDialog.Dispose();
                _analysisParameterDialog = null;
            }

            base.Dispose(disposing);

            // Handlers are detached only after base.Dispose, so controls removed during base
            // disposal still go through OnControlRemoved and drop their severity subscriptions.
            ControlAdded -= OnControlAdded;
            ControlRemoved -= OnControlRemoved;

            _eventsSubscribedMimicComponents.Clear();
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// ControlAdded only fires for direct children, so this handler recurses into the added
        /// control's children to reach nested mimic components. Recursion only follows controls
        /// that are themselves mimic components. The set prevents a second severity subscription
        /// when a component is seen again.
        /// </summary>
        private void OnControlAdded(object sender, ControlEventArgs e)
        {
            var child = e.Control as IMimicComponent;

            if (child != null)
            {
                if (!_eventsSubscribedMimicComponents.Contains(child))
                {
                    _eventsSubscribedMimicComponents.Add(child);
                    var severityComponent = child as IMimicAlarmSeverityComponent;

                    if (severityComponent != null)
                    {
                        severityComponent.HighestAlarmSeverityLevelChanged += OnMimicAlarmSeverityComponentHighestAlarmSeverityLevelChanged;
                        RecalculateHighestAlarmLevelSeverity();
                    }
                }

                foreach (Control control in e.Control.Controls)
                {
                    OnControlAdded(this, new ControlEventArgs(control));
                }
            }
        }

        /// <summary>
        /// Mirror of OnControlAdded: walks the removed subtree and unsubscribes only components
        /// recorded in the set, so removing an unknown control changes nothing.
        /// </summary>
        private void OnControlRemoved(object sender, ControlEventArgs e)
        {
            var child = e.Control as IMimicComponent;

            if (child != null)
            {
                if (_eventsSubscribedMimicComponents.Contains(child))
                {
                    _eventsSubscribedMimicComponents.Remove(child);
                    var severityComponent = child as IMimicAlarmSeverityComponent;

                    if (severityComponent != null)
                    {
                        severityComponent.HighestAlarmSeverityLevelChanged -=
                            OnMimicAlarmSeverityComponentHighestAlarmSeverityLevelChanged;
                        RecalculateHighestAlarmLevelSeverity();
                    }
                }

                foreach (Control control in e.Control.Controls)
                {
                    OnControlRemoved(this, new ControlEventArgs((control)));
                }
            }
        }

        private void OnMimicAlarmSeverityComponentHighestAlarmSeverityLevelChanged(IMimicAlarmSeverityComponent sender, System.EventArgs eventArgs)
        {
            RecalculateHighestAlarmLevelSeverity();
        }

        private void OnLoad(object sender, System.EventArgs e)
        {
            AutoScroll = true;
        }

        /// <summary>
        /// The label is added lazily on the first click, because it must be a child before it can
        /// be made the active control; later clicks reuse it and move the active control off any
        /// child.
        /// </summary>
        private void OnClick(object sender, System.EventArgs e)
        {
            if (!Contains(m_dummyLabel))
            {
                Controls.Add(m_dummyLabel);
            }

            ActiveControl = m_dummyLabel;
        }

        #endregion


        private void RecalculateHighestAlarmLevelSeverity()
        {
        }

        /// <summary>
        /// Calling this twice is harmless because of the early return. IsEditingModeEnabled is set
        /// in the finally block, so the area counts as editing even if subscribing to designer
        /// services throws.
        /// </summary>
        public void StartDesign()
        {
            if (IsEditingModeEnabled)
            {
                return;
            }

            m_designer.Active = true;
            AutoScroll = true;

            // Every nested control implementing IMimicDesignItem, at any depth, is switched to
            // design mode before the services are wired.
            foreach (
                var designItem in
                    GetAllControls(this).Where(c => c is IMimicDesignItem).Select(c => (IMimicDesignItem) c))
            {
                designItem.StartDesignMode();
            }

            try
            {
                // Guarantees at least one group, because ChangeServiceComponentAdded assigns every
                // new component to Members.First().
                if (Members.Count == 0)
                {
                    var group1 = new MimicGroup();
                    AddMember(group1);
                }

                if (m_designer.DesignerHost != null)
                {
                    var IDesignerHost = m_designer.DesignerHost;
                    ISelectionService selectionService = null;
                    selectionService = IDesignerHost.GetService(typeof (ISelectionService)) as ISelectionService;

                    if (selectionService != null)
                        selectionService.SelectionChanged += OnComponentSelectionChanged;

                    IComponentChangeService changeService =
                        (IComponentChangeService)IDesignerHost.GetService(typeof(IComponentChangeService));
                    changeService.ComponentAdded += ChangeServiceComponentAdded;
                    changeService.ComponentChanged += ChangeServiceComponentChanged;
                    changeService.ComponentRemoved += ChangeServiceComponentRemoved;
                    changeService.ComponentRename += ChangeServiceComponentRename;

                    // The mouse, drop-target and drag-drop handlers are registered once and
                    // tracked by the flag, so repeated StartDesign/StopDesign cycles never stack
                    // duplicate handlers.
                    if (!m_hasRegisteredSpecialEvents)
                    {
                        m_designer.MouseDown += DesignerMouseDown;
                        // Direct children stop accepting drops themselves in design mode, so drops
                        // go through the designer's registered handler; StopDesign turns it back
                        // on.
                        AllowDropAllControls(false);

                        m_designer.RegisterDragAndDropHandler(m_dragdropItemFormat, OnEditModeDragDrop);

                        m_hasRegisteredSpecialEvents = true;
                    }
                }
            }
            finally
            {
                IsEditingModeEnabled = true;
            }
        }

        /// <summary>
        /// Builds a new context menu on each right click while the designer is active. Copy, Cut
        /// and Delete are offered only when the click hits a component of the last selection; Paste
        /// depends only on valid clipboard content. Nothing is shown when no entry applies.
        /// </summary>
        private void DesignerMouseDown(object sender, MouseEventArgs e)
        {
            if (m_designer.Active && e.Button == MouseButtons.Right)
            {
                var componentUnderMouse = false;

                if (m_lastSelection != null)
                {
                    foreach (var comp in m_lastSelection)
                    {
                        var control = comp as Control;

                        if (control != null)
                        {
                            var pointInControl = control.PointToClient(e.Location);

                            // A control with a custom Region is hit-tested against that shape;
                            // when the point is outside the region, the test falls through to the
                            // rectangle check below.
                            if (control.Region != null && control.Region.IsVisible(pointInControl))
                            {
                                componentUnderMouse = true;
                                break;
                            }

                            // Bounds are rebuilt at origin (0,0) because the point has already
                            // been converted to the control's own client coordinates.
                            var rect = new Rectangle(0, 0, control.Bounds.Width, control.Bounds.Height);

                            if (rect.Contains(pointInControl))
                            {
                                componentUnderMouse = true;
                                break;
                            }
                        }
                    }
                }

                var popup = new ContextMenuStrip();
                popup.ItemClicked += ContextMenuClick;

                if (CanCopy && componentUnderMouse)
                    popup.Items.Add(new ToolStripButton(Properties.Resources.MimicDocumentArea_DesignerMouseDown_Copy) { Tag = "Copy" });

                if (CanCut && componentUnderMouse)
                    popup.Items.Add(new ToolStripButton(Properties.Resources.MimicDocumentArea_DesignerMouseDown_Cut) { Tag = "Cut" });

                if (CanPasteClipboardData())
                    popup.Items.Add(new ToolStripButton(Properties.Resources.MimicDocumentArea_DesignerMouseDown_Paste) { Tag = "Paste" });

                if (componentUnderMouse)
                    popup.Items.Add(new ToolStripButton(Properties.Resources.MimicDocumentArea_DesignerMouseDown_Delete) { Tag = "Delete" });



                if (popup.Items.Count > 0)
                    popup.Show(e.Location);
            }
        }

        /// <summary>
        /// Dispatches on the string Tag set in DesignerMouseDown. Any other tag throws
        /// InvalidOperationException, so new menu entries need a matching case here.
        /// </summary>
        private void ContextMenuClick(object sender, ToolStripItemClickedEventArgs e)
        {
            switch ((string)e.ClickedItem.Tag)
            {
                case "Copy":
                    Copy();
                    break;

                case "Cut":
                    Cut();
                    break;

                case "Paste":
                    PasteClipboardData();
                    break;

                case "Delete":
                    DeleteSelectedComponents();
                    break;

                default:
                    throw new InvalidOperationException();
            }

            var cms = sender as ContextMenuStrip;
            if (cms != null) cms.Close();
        }

        /// <summary>
        /// AutoScroll is set before the early return, so it is reset even when design mode is
        /// already off. The editing flag is cleared in the finally block regardless of failures
        /// during unsubscription.
        /// </summary>
        public void StopDesign()
        {
            AutoScroll = true;

            if (!IsEditingModeEnabled)
            {
                return;
            }

            try
            {
                if (m_designer.DesignerHost != null)
                {
                    var IDesignerHost = m_designer.DesignerHost;
                    ISelectionService selectionService = null;
                    selectionService = IDesignerHost.GetService(typeof(ISelectionService)) as ISelectionService;

                    if (selectionService != null)
                        selectionService.SelectionChanged -= OnComponentSelectionChanged;

                    IComponentChangeService changeService =
                        (IComponentChangeService)IDesignerHost.GetService(typeof(IComponentChangeService));
                    changeService.ComponentAdded -= ChangeServiceComponentAdded;
                    changeService.ComponentChanged -= ChangeServiceComponentChanged;
                    changeService.ComponentRemoved -= ChangeServiceComponentRemoved;
                    changeService.ComponentRename -= ChangeServiceComponentRename;
                }

                if (m_hasRegisteredSpecialEvents)
                {
                    m_designer.MouseDown -= DesignerMouseDown;
                    m_designer.UnregisterDragAndDropHandler(m_dragdropItemFormat);
                    AllowDropAllControls(true);
                    m_hasRegisteredSpecialEvents = false;
                }

                // The size is computed while the designer is still active, because PreserveSize
                // reads the designer container and root component.
                PreserveSize();

                m_designer.Active = false;
            }
            finally
            {
                IsEditingModeEnabled = false;
            }
        }

        /// <summary>
        /// Resizes the area to fit the furthest mimic or picture component plus room for scroll
        /// bars. For example, a maximum Right of 400, a maximum Bottom of 300 and a horizontal
        /// scroll of 50 give a width of 450 plus the vertical scroll bar width and a height of 300
        /// plus the horizontal scroll bar height. Nothing changes when there are no such
        /// components.
        /// </summary>
        private void PreserveSize()
        {
            var maxSize = GetComponents()
                .Where(c => c is BaseMimicComponent || c is MimicPictureControl)
                .ToList();

            if (maxSize.Any())
            {
                var w = maxSize.Max(c => ((Control)c).Right);
                var h = maxSize.Max(c => ((Control)c).Bottom);

                var root = Designer.DesignerHost.RootComponent as ScrollableControl;
                if (root != null)
                {
                    // Right and Bottom are relative to the scrolled client area, so the current
                    // scroll offsets are added back to get extents in unscrolled coordinates.
                    w += root.HorizontalScroll.Value;
                    h += root.VerticalScroll.Value;
                }

                Size = new Size(w + SystemInformation.VerticalScrollBarWidth, h + SystemInformation.HorizontalScrollBarHeight);
            }
        }

        #region IDesignerHost container

        private void ChangeServiceComponentRename(object sender, ComponentRenameEventArgs e)
        {
        }

        /// <summary>
        /// Only Location changes are handled: a component dragged to negative coordinates is
        /// clamped to the top-left edge. For example, (-12, 30) becomes (0, 30).
        /// </summary>
        private void ChangeServiceComponentChanged(object sender, ComponentChangedEventArgs e)
        {
            if (e.Member == null)
            {
                return;
            }

            if (e.Member.Name == "Location")
            {
                var control = e.Component as Control;
                if (control != null)
                {
                    var x = Math.Max(0, control.Location.X);
                    var y = Math.Max(0, control.Location.Y);
                    control.Location = new Point(x, y);
                }
            }
        }

        /// <summary>
        /// Skipped while IsLoading, so components restored from a saved document keep their Ids and
        /// groups. The new Id is assigned through BeginInvoke, after the designer's current add
        /// operation has finished.
        /// </summary>
        private void ChangeServiceComponentAdded(object sender, ComponentEventArgs e)
        {
            var mimicComponent = e.Component as IMimicComponent;
            if (mimicComponent != null && !IsLoading)
            {
                BeginInvoke(new MethodInvoker(() => mimicComponent.Id=Utils.GetUniqueLongId()));

                var parentGroup = (IMimicGroup)Members.First();
                string message;

                // The component is added to the first group even when the group rejects it. A
                // rejected component is destroyed later through BeginInvoke, and the message from
                // AcceptComponent is then shown.
                bool accepted = parentGroup.AcceptComponent(mimicComponent, out message);
                MimicDocumentManager.Instance.AddComponentToGroup(mimicComponent, parentGroup);

                SetDefaultValues(mimicComponent);

                if (!accepted)
                {
                    BeginInvoke(new MethodInvoker(() =>
                    {
                            Designer.DesignerHost.DestroyComponent(e.Component);
                            LantariaMessageBox.ShowError(this, message);
                    }));
                }

                var designItem = e.Component as IMimicDesignItem;

                if (designItem != null)
                {
                    // Design items learn whether this add comes from a paste, because
                    // PasteClipboardData raises IsPasting around the designer paste.
                    designItem.HandleComponentAdding(IsPasting);
                }
            }
        }

        /// <summary>
        /// Detaches a removed mimic component from all of its groups unless a load is in progress.
        /// The loop always removes Groups[0], so it ends only when each removal shrinks the Groups
        /// list.
        /// </summary>
        private void ChangeServiceComponentRemoved(object sender, ComponentEventArgs e)
        {
            var mimicComponent = e.Component as IMimicComponent;
            
            if (mimicComponent != null)
            {
                if (!IsLoading)
                {
                    while (mimicComponent.Groups.Count>0)
                    {
                        MimicDocumentManager.Instance.RemoveComponentFromGroup(mimicComponent, mimicComponent.Groups[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Changes AllowDrop on direct children only; nested controls keep their own setting.
        /// </summary>
        private void AllowDropAllControls(bool enable)
        {
            for (int i = 0; i < Controls.Count; i++)
            {
                var control = Controls[i];

                if (control != null)
                {
                    control.AllowDrop = enable;
                }
            }
        }

        /// <summary>
        /// Maps a design operation to the matching standard designer command and invokes it
        /// globally. Operations without a mapping, or a missing menu command service, return false;
        /// otherwise the result of GlobalInvoke is returned.
        /// </summary>
        public bool ModifyComponentProperties(MimicComponentDesignOperation modification)
        {
            CommandID commandId = null;

            switch (modification)
            {
                case MimicComponentDesignOperation.BringToFront:
                    commandId = StandardCommands.BringToFront;
                    break;

                case MimicComponentDesignOperation.SendToBack:
                    commandId = StandardCommands.SendToBack;
                    break;

                case MimicComponentDesignOperation.BringForward:
                    commandId = StandardCommands.BringForward;
                    break;

                case MimicComponentDesignOperation.SendBackward:
                    commandId = StandardCommands.SendBackward;
                    break;

                case MimicComponentDesignOperation.Group:
                    commandId = StandardCommands.Group;
                    break;

                case MimicComponentDesignOperation.Ungroup:
                    commandId = StandardCommands.Ungroup;
                    break;
            }

            if (commandId != null)
            {
                var commandService = m_designer.DesignerHost.GetService(typeof (IMenuCommandService)) as IMenuCommandService;

                if (commandService != null)
                {
                    return (commandService.GlobalInvoke(commandId));
                }
            }

            return false;
        }

        /// <summary>
        /// Builds the embedded designer with an 8x8 grid and this area as the designed form, routes
        /// its KeyDown to OnDesignerKeyDown, and fills the NContextMenu commands and the hidden
        /// focus label from resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MimicDocumentArea));
            m_designer = new Designer();
            m_treasury = new Treasury();
            m_mnuContext = new NContextMenu();
            m_cmdChangeTextProperties = new NCommand();
            m_cmdDelete = new NCommand();
            m_cmdCopy = new NCommand();
            m_cmdCut = new NCommand();
            m_cmdPaste = new NCommand();
            m_dummyLabel = new Label();
            SuspendLayout();
            // 
            // m_designer
            // 
            m_designer.Active = false;
            m_designer.DesignContainer = null;
            m_designer.DesignedComponents = null;
            m_designer.DesignedForm = this;
            m_designer.FormTreasury = m_treasury;
            m_designer.GridSize = new System.Drawing.Size(8, 8);
            m_designer.LogFile = null;
            m_designer.KeyDown += new KeyEventHandler(OnDesignerKeyDown);
            // 
            // m_treasury
            // 
            m_treasury.Components = null;
            m_treasury.DesignerHost = null;
            m_treasury.LogFile = null;
            // 
            // m_mnuContext
            // 
            m_mnuContext.Commands.AddRange(new NCommand[] {
            m_cmdChangeTextProperties,
            m_cmdDelete,
            m_cmdCopy,
            m_cmdCut,
            m_cmdPaste});
            m_mnuContext.CommandClick += new CommandEventHandler(OnContextCommandClick);
            // 
            // m_cmdChangeTextProperties
            // 
            m_cmdChangeTextProperties.Properties.Text = resources.GetString("cmdChangeTextProperties.Text");
            // 
            // m_cmdDelete
            // 
            m_cmdDelete.Properties.BeginGroup = true;
            m_cmdDelete.Properties.Text = resources.GetString("cmdDelete.Text");
            // 
            // m_cmdCopy
            // 
            m_cmdCopy.Properties.BeginGroup = true;
            m_cmdCopy.Properties.Text = resources.GetString("cmdCopy.Text");
            // 
            // m_cmdCut
            // 
            m_cmdCut.Properties.Text = resources.GetString("cmdCut.Text");
            // 
            // m_cmdPaste
            // 
            m_cmdPaste.Properties.Text = resources.GetString("cmdPaste.Text");
            // 
            // m_dummyLabel
            // 
            resources.ApplyResources(m_dummyLabel, "m_dummyLabel");
            m_dummyLabel.Name = "m_dummyLabel";
            m_dummyLabel.Visible = false;
            m_dummyLabel.TabStop = false;
            // 
            // MimicDocumentArea
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MimicDocumentArea";
            this.Load += new System.EventHandler(this.OnLoad);
            this.Click += new System.EventHandler(this.OnClick);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        #region Shortcuts

        /// <summary>
        /// Clipboard shortcuts and Delete only act while the designer is active. The key event is
        /// always forwarded to OnKeyDown, so the area's own KeyDown handlers still see every key.
        /// </summary>
        private void OnDesignerKeyDown(object sender, KeyEventArgs e)
        {
            if (m_designer.Active)
            {
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.C: // Ctrl + C
                            Copy();
                            break;

                        case Keys.X: // Ctrl + X
                            Cut();
                            break;

                        case Keys.V: // Ctrl + V
                            PasteClipboardData();
                            break;
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                    DeleteSelectedComponents();
            }

            OnKeyDown(e);
        }

        #endregion

        #region OnEditModeDragDrop

        /// <summary>
        /// Called by the designer for drops in the registered format. The returned array is always
        /// empty, so the designer never creates components from a drop; instead the DragDropArgs go
        /// to the configurable component under the mouse, which is then selected.
        /// </summary>
        public IComponent[] OnEditModeDragDrop(string format, object serializedObject, IDesignerHost host)
        {
            var args = ((IDataObject)serializedObject).GetData(format) as DragDropArgs;

            if (args != null)
            {
                var temp = FindConfigurableComponent(host.RootComponent as Control, MousePosition);

                if (temp != null)
                {
                    temp.HandleDrop(args);
                    Select(temp as Control);
                }
            }

            return new IComponent[0];
        }

        void Select(Control control)
        {
            if (control != null)
            {
                var selectionService =
                 m_designer.DesignerHost.GetService(typeof(ISelectionService)) as ISelectionService;

                if (selectionService != null)
                    selectionService.SetSelectedComponents(new[] { control });
            }
        }

        /// <summary>
        /// Descends through child controls under the screen point, converting it into each
        /// control's client coordinates, and returns the outermost IMimicConfigurationNodeComponent
        /// on that path. Returns null when the point reaches a control with no child at that
        /// position.
        /// </summary>
        private static IMimicConfigurationNodeComponent FindConfigurableComponent(Control c, Point mousePos)
        {
            var child = c.GetChildAtPoint(c.PointToClient(mousePos));

            if (child == null)
                return null;

            var res = child as IMimicConfigurationNodeComponent;

            if (res != null)
                return res;

            return FindConfigurableComponent(child, mousePos);
        }

        #endregion

        #region ContextMenu

        /// <summary>
        /// Handles the NContextMenu commands. Copy and Cut here call the designer's clipboard copy
        /// directly, unlike Copy() and Cut(), which first prepare components through
        /// CopySelectedComponentsToClipboard.
        /// </summary>
        private void OnContextCommandClick(object sender, CommandEventArgs e)
        {
            NCommand cmd = e.Command;

            if (cmd == m_cmdChangeTextProperties)
            {

            }
            else
            {
                if (cmd == m_cmdDelete)
                {
                    DeleteSelectedComponents();
                }
                else
                {
                    if (cmd == m_cmdCopy)
                    {
                        m_designer.CopyControlsToClipboard();
                    }
                    else
                    {
                        if (cmd == m_cmdCut)
                        {
                            m_designer.CopyControlsToClipboard();

                            DeleteSelectedComponents();
                        }
                        else
                        {
                            if (cmd == m_cmdPaste)
                            {
                                PasteClipboardData();
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// While true, ChangeServiceComponentAdded and ChangeServiceComponentRemoved leave Ids and
        /// group membership untouched.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsLoading { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsPasting { get; set; }

        /// <summary>
        /// Resolves a configurable component's node references through FindActiveNodeById, then
        /// tells a mimic component that deserialization finished. Both steps depend only on the
        /// interfaces the component implements, so either may be skipped.
        /// </summary>
        public void TryBindComponent(IComponent c, IEnumerable<IComponent> allComponents)
        {
            var configurableComponent = c as IMimicConfigurationNodeComponent;

            if (configurableComponent != null)
            {
                configurableComponent.Bind(FindActiveNodeById);
            }

            var mimicComponent = c as IMimicComponent;

            if (mimicComponent != null)
            {
                mimicComponent.Deserialized();
            }
        }

        /// <summary>
        /// Counterpart of TryBindComponent, run before components are written: configurable
        /// components prepare their node data, then mimic components are notified that
        /// serialization is starting.
        /// </summary>
        public void TryPrepareForSerialization(IComponent c, IEnumerable<IComponent> allComponents)
        {
            var configurableComponent = c as IMimicConfigurationNodeComponent;

            if (configurableComponent != null)
            {
                configurableComponent.PrepareForSerialization();
            }

            var mimicComponent = c as IMimicComponent;

            if (mimicComponent != null)
            {
                mimicComponent.Serializing();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsRunning { get; private set; }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsEditingModeEnabled { get; private set; }

        #endregion

        #region FFT Analysis

        /// <summary>
        /// True only while the analysis dialog exists, is not disposed and is visible;
        /// HandleDataItemsChanges checks it on the UI thread before pushing values.
        /// </summary>
        public bool CanUpdateAnalysisParameterDialog
        {
            get
            {
                return _analysisParameterDialog != null &&
                       !_analysisParameterDialog.IsDisposed &&
                       _analysisParameterDialog.Visible;
            }
        }
        #endregion

        #region IDataEntityItemsConsumer<ILantariaDataItem> Members

        public bool CanAcceptMoreChanges()
        {
            return true;
        }

        /// <summary>
        /// Added and updated items are merged with Union, which drops duplicates, and the call
        /// returns early when nothing remains. Components are looked up under the read lock; an
        /// unregistered collection is ignored, and the finally block still releases the lock.
        /// </summary>
        public void HandleDataItemsChanges(object source, IEnumerable<ILantariaDataItem> addedItems, IEnumerable<ILantariaDataItem> removedItems, IEnumerable<ILantariaDataItem> updatedItems)
        {
            // Do not use the removedItems !
            var itemCollection = (IDataEntityItemCollection)source;
            var now = LantariaEnvironment.Instance.Now;
            var items = addedItems.Union(updatedItems).ToArray();

            if (!items.Any())
            {
                return;
            }

            ILantariaEntityIdentifier entityIdentifier;
            _dataEntityItemCollectionsLock.EnterReadLock();

            try
            {
                List<IMimicRuntimeComponent> runtimeComponents;

                if (!_dataEntityItemCollectionToRuntimeComponents.TryGetValue(itemCollection, out runtimeComponents))
                {
                    return;
                }

                entityIdentifier = itemCollection.ActiveEntity.Identifier;

                // Only components currently running receive data. Calls from a non-UI thread are
                // queued with BeginInvoke, so this method never waits for the UI while holding the
                // lock.
                foreach (var runtimeComponent in runtimeComponents.Where(c => c.IsRunning))
                {
                    var control = ((Control)runtimeComponent);

                    Action action = () => runtimeComponent.ReceiveLiveData(items, now);

                    if (control.InvokeRequired)
                    {
                        control.BeginInvoke(action);
                    }
                    else
                    {
                        action();
                    }
                }
            }
            finally
            {
                _dataEntityItemCollectionsLock.ExitReadLock();
            }

            // Timers and the analysis dialog are updated after the lock is released; the entity
            // identifier was captured inside it.
            UpdateTimerComponents(entityIdentifier, now);

            Action invokeAction = () =>
                                {
                                    if (CanUpdateAnalysisParameterDialog)
                                    {
                                        _analysisParameterDialog.SetNewValues(items);
                                    }
                                };

            this.InvokeIfRequired(invokeAction);
        }

        #endregion

        #region Handling the runtime mode

        /// <summary>
        /// Exposes StartRunning for callers; communication and socket failures are rethrown as
        /// ApplicationException carrying the localised server-communication message.
        /// </summary>
        public void StartRuntimeMode()
        {
            try
            {
                StartRunning();
            }
            catch (LantariaCommunicationException ex)
            {
                throw new ApplicationException(Properties.Resources.ServerCommunicationError, ex);
            }
            catch (SocketException ex)
            {
                throw new ApplicationException(Properties.Resources.ServerCommunicationError, ex);
            }
        }

        /// <summary>
        /// Depth-first, parent-before-children list of every descendant control, not including c
        /// itself. For example, children A (with child B) and C give [A, B, C].
        /// </summary>
        public static List<Control> GetAllControls(Control c)
        {
            var controls = new List<Control>();

            foreach (Control child in c.Controls)
            {
                controls.Add(child);
                controls.AddRange(GetAllControls(child));
            }

            return controls;
        }

        /// <summary>
        /// Starts from the document's own update rate and lowers it to the shortest rate set by an
        /// update timer control in any group used by a runtime component; only the first timer
        /// control of each group counts. The result is raised to at least one second: a document
        /// rate of 500 ms with a group rate of 2 s yields 500 ms, which is returned as 1 s.
        /// </summary>
        public TimeSpan GetMinUpdateRate()
        {
            var runtimeComponents = GetAllControls(this).OfType<IMimicRuntimeComponent>();
            var minUpdateRate = MimicHelper.LifeTimeToTimespan(base.UpdateRateUnit, base.UpdateRateValue);

            foreach (var group in GetAllMimicGroups(runtimeComponents))
            {
                var updateControl = group.Members.FindAll(i => i is MimicUpdateTimerControl).FirstOrDefault() as MimicUpdateTimerControl;

                if (updateControl != null)
                {
                    var model = (MimicUpdateTimerControlModel)updateControl.Model;
                    var groupUpdateSpan = MimicHelper.LifeTimeToTimespan(model.UpdateRate.Unit, model.UpdateRate.Value);

                    if (groupUpdateSpan < minUpdateRate)
                    {
                        minUpdateRate = groupUpdateSpan;
                    }
                }
            }

            return minUpdateRate < _minUpdateRate ? _minUpdateRate : minUpdateRate;
        }

        /// <summary>
        /// Refreshes the timestamp only for entities seeded at registration; other identifiers are
        /// ignored. With A at MinValue and B at 10:00, data for A at 10:05 sets A to 10:05, and the
        /// timers then get 10:00 as the oldest refresh time.
        /// </summary>
        private void UpdateTimerComponents(ILantariaEntityIdentifier entityIdentifier, DateTime now)
        {
            DateTime olderRefreshTimeStamp;

            lock (_entitiesLastElementReceptionTimestampLock)
            {
                if (_entitiesLastElementReceptionTimestamp.ContainsKey(entityIdentifier))
                {
                    _entitiesLastElementReceptionTimestamp[entityIdentifier] = now;
                }

                // When no active static entity was seeded, the dictionary is empty and the current
                // time is used instead.
                olderRefreshTimeStamp = _entitiesLastElementReceptionTimestamp.Count > 0
                    ? _entitiesLastElementReceptionTimestamp.Values.Min()
                    : now;
            }

            _mimicGroupTimerComponents.ForEach(c => c.UpdateTimer(olderRefreshTimeStamp, now));
        }

        /// <summary>
        /// Re-resolves every configuration node reference on the UI thread against the current
        /// active configuration.
        /// </summary>
        private void UpdateComponentsReferences()
        {
            this.InvokeIfRequired(() =>
            {
                foreach (var configurationNodeComponent in GetAllControls(this).OfType<IMimicConfigurationNodeComponent>())
                {
                    configurationNodeComponent.Bind(FindActiveNodeById);
                }
            });
        }

        /// <summary>
        /// A running mimic is stopped, rebound to the new configuration and restarted, so its data
        /// subscriptions match the new nodes. A stopped mimic is only rebound.
        /// </summary>
        private void OnActiveConfigurationChanged(ICoreProjectManager sender, ActiveConfigurationChangedEventArgs args)
        {
            bool wasRunning = IsRunning;

            if (IsRunning)
            {
                StopRunning();
            }

            UpdateComponentsReferences();

            if (wasRunning)
            {
                StartRunning();
            }
        }

        /// <summary>
        /// Order matters: components are cached and the timestamp map is reset, then entities are
        /// added to the data manager before its filters are refreshed and this area registers as a
        /// consumer. IsRunning becomes true only if every step succeeds.
        /// </summary>
        private void StartRunning()
        {
            try
            {
                _runtimeComponents = GetAllControls(this).OfType<IMimicRuntimeComponent>();
                _mimicGroupTimerComponents = _runtimeComponents.OfType<IMimicGroupTimerComponent>().ToArray();

                var dataManager = MimicCoreManager.Instance.MimicDataManager;

                lock (_entitiesLastElementReceptionTimestampLock)
                {
                    _entitiesLastElementReceptionTimestamp = new Dictionary<ILantariaEntityIdentifier, DateTime>();
                }

                AddDataEntitiesToDataManager(_runtimeComponents);
                AddEventEntitiesToDataManager(_runtimeComponents);
                AddStateEntitiesToDataManager(_runtimeComponents);

                dataManager.UpdateFilters(timeRangeChanged: false);

                // Entity ids are reference-counted per document area, so StopRunning can later
                // tell which entities no other consumer still needs.
                MimicCoreManager.Instance.PlotDataManager.EntitiesReferenceCounter.AddEntities(this, _usedDataEntities.Distinct().Select(e => e.Id));

                RegisterDataEntityItemsCollections();
                RegisterEventItemCollection();
                RegisterStateItemCollection();

                // The sync timer is created once and reused across later starts; StopRunning only
                // stops it.
                if (_eventsSyncTimer == null)
                {
                    _eventsSyncTimer = new System.Windows.Forms.Timer
                    {
                        Interval = EVENT_SYNC_RATE_IN_MS
                    };

                    _eventsSyncTimer.Tick += SynchronizeEvents;
                }

                var context = new MimicRuntimeContext
                {
                    GuiUpdateRateInMs = GUI_REFRESH_RATE_IN_MS
                };

                // Timer start and component start run on the UI thread, because both the Windows
                // Forms timer and the controls belong to it.
                this.InvokeIfRequired(() =>
                {
                    _eventsSyncTimer.Start();

                    foreach (var runtimeComponent in _runtimeComponents)
                    {
                        runtimeComponent.Start(context);
                    }
                });

                // An immediate synchronisation gives event subscribers their current state without
                // waiting for the first ten-second tick.
                SynchronizeAllEventSubscribers();

                IsRunning = true;
            }
            catch (LantariaCommunicationException ex)
            {
                throw new ApplicationException(Properties.Resources.ServerCommunicationError, ex);
            }
            catch (SocketException ex)
            {
                throw new ApplicationException(Properties.Resources.ServerCommunicationError, ex);
            }
        }

        public void StopRuntimeMode()
        {
            StopRunning();
        }

        /// <summary>
        /// Stops the timer and detaches the data feeds before stopping components, so no new data
        /// reaches a component being stopped. Each component's Stop is wrapped separately, so one
        /// failure only logs a warning and the rest still stop. IsRunning is cleared in the finally
        /// block even when stopping fails.
        /// </summary>
        private void StopRunning()
        {
            try
            {
                this.InvokeIfRequired(() =>
                {
                    _eventsSyncTimer?.Stop();
                });

                UnregisterDataEntityItemsCollections();
                UnregisterEventItemCollection();
                UnregisterStateItemCollection();

                this.InvokeIfRequired(() =>
                {
                    foreach (var runtimeComponent in _runtimeComponents)
                    {
                        try
                        {
                            runtimeComponent.Stop();
                        }
                        catch (Exception ex)
                        {
                            _logger.Warning(ex, "Error while stopping runtime component " + runtimeComponent);
                        }
                    }
                });

                // After releasing this area's references, entities no longer present in the shared
                // counter are removed from the data manager; entities still counted for other
                // consumers stay loaded.
                var entityCounter = MimicCoreManager.Instance.PlotDataManager.EntitiesReferenceCounter;
                entityCounter.RemoveEntities(this, _usedDataEntities.Select(e => e.Id));
                var entitiesFreed = new List<IDataEntity>();

                foreach (var e in _usedDataEntities.Distinct())
                {
                    if (!entityCounter.ContainsEntity(e.Id))
                    {
                        entitiesFreed.Add(e);
                        _logger.Debug("Mimic runtime stopping: Data entity {0} freed from entity counter", e.Name);
                    }
                }

                if (entitiesFreed.Any())
                {
                    MimicCoreManager.Instance.MimicDataManager.RemoveEntities(entitiesFreed);
                }

                _usedDataEntities.Clear();
            }
            catch (LantariaCommunicationException ex)
            {
                throw new ApplicationException(Properties.Resources.ServerCommunicationError, ex);
            }
            catch (SocketException ex)
            {
                throw new ApplicationException(Properties.Resources.ServerCommunicationError, ex);
            }
            finally
            {
                IsRunning = false;
            }
        }

        #endregion

        /// <summary>
        /// Tolerates a missing core manager instance, in which case no configuration-change
        /// handling is wired.
        /// </summary>
        private void RegisterCoreManagerEvents()
        {
            var coreManager = MimicCoreManager.Instance;

            if (coreManager == null)
            {
                return;
            }

            coreManager.ActiveConfigurationChanged += OnActiveConfigurationChanged;
        }

        private void UnregisterCoreManagerEvents()
        {
            var coreManager = MimicCoreManager.Instance;

            if (coreManager == null)
            {
                return;
            }

            coreManager.ActiveConfigurationChanged -= OnActiveConfigurationChanged;
        }

        private void SynchronizeEvents(object sender, System.EventArgs e)
        {
            SynchronizeAllEventSubscribers();
        }

        /// <summary>
        /// For every running subscriber, collects the newest static item of each collection it is
        /// mapped to, then calls SynchronizeFromData once per subscriber. A subscriber mapped to
        /// two collections receives up to two items in one call. Exceptions are logged rather than
        /// rethrown, because this also runs from the timer tick.
        /// </summary>
        private void SynchronizeAllEventSubscribers()
        {
            _dataEntityItemCollectionsLock.EnterReadLock();

            try
            {
                var eventSubscribersToItems = new Dictionary<IMimicEventsSubscriber, List<ILantariaStaticDataItem>>();

                foreach (var pair in _dataEntityItemCollectionToEventSubscribers)
                {
                    foreach (var eventsSubscriber in pair.Value)
                    {
                        var runtimeComponent = eventsSubscriber as IMimicRuntimeComponent;

                        if (runtimeComponent != null && runtimeComponent.IsRunning)
                        {
                            var item = pair.Key.DataItems.OfType<ILantariaStaticDataItem>().LastOrDefault();

                            if (item != null)
                            {
                                List<ILantariaStaticDataItem> items;

                                if (!eventSubscribersToItems.TryGetValue(eventsSubscriber, out items))
                                {
                                    items = new List<ILantariaStaticDataItem>();
                                    eventSubscribersToItems.Add(eventsSubscriber, items);
                                }

                                items.Add(item);
                            }
                        }
                    }
                }

                foreach (var pair in eventSubscribersToItems)
                {
                    var eventSubscriber = pair.Key;
                    var staticDataItems = pair.Value;

                    if (staticDataItems.Any())
                    {
                        eventSubscriber.SynchronizeFromData(staticDataItems);
                    }
                }

            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error while synchronizing all event subscribers.");
            }
            finally
            {
                _dataEntityItemCollectionsLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Creates the subscriber list for a collection on first use and ignores duplicate
        /// registrations of the same subscriber.
        /// </summary>
        private void RegisterItemCollectionForEventSubscriber(IDataEntityItemCollection dataEntityItemCollection, IMimicEventsSubscriber eventsSubscriber)
        {
            List<IMimicEventsSubscriber> eventsSubscribers;

            if (!_dataEntityItemCollectionToEventSubscribers.TryGetValue(dataEntityItemCollection, out eventsSubscribers))
            {
                eventsSubscribers = new List<IMimicEventsSubscriber>();
                _dataEntityItemCollectionToEventSubscribers.Add(dataEntityItemCollection, eventsSubscribers);
            }

            if (!eventsSubscribers.Contains(eventsSubscriber))
            {
                eventsSubscribers.Add(eventsSubscriber);
            }
        }

        /// <summary>
        /// Collects state definitions and their parent configuration nodes from all state
        /// subscribers into sets, so each is passed to the data manager once. Subscribers with null
        /// StateEntities are skipped. The write lock is held throughout.
        /// </summary>
        private void AddStateEntitiesToDataManager(IEnumerable<IMimicRuntimeComponent> runtimeComponents)
        {
            _dataEntityItemCollectionsLock.EnterWriteLock();

            try
            {
                var dataManager = MimicCoreManager.Instance.MimicDataManager;
                var stateDefinitions = new HashSet<ILantariaStateDefinition>();
                var stateConfigurationNodes = new HashSet<IConfigurationNode>();

                foreach (var stateSubscriber in runtimeComponents.OfType<IMimicStatesSubscriber>())
                {
                    if (stateSubscriber.StateEntities != null)
                    {
                        foreach (var stateEntity in stateSubscriber.StateEntities)
                        {
                            stateDefinitions.Add(stateEntity.Definition);
                            stateConfigurationNodes.Add(stateEntity.Parent);
                        }
                    }
                }

                dataManager.AddStateDefinitions(stateDefinitions);
                dataManager.AddStateConfigurationNode(stateConfigurationNodes);
            }
            finally
            {
                _dataEntityItemCollectionsLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Adds the component to the collection's list, creating the list on first use. An active
        /// static entity is seeded with DateTime.MinValue, which keeps the minimum reported to
        /// group timers at MinValue until that entity has received data; re-registering resets an
        /// existing timestamp.
        /// </summary>
        private void RegisterItemCollectionForRuntimeComponent(IDataEntityItemCollection dataEntityItemCollection, IMimicRuntimeComponent runtimeComponent)
        {
            List<IMimicRuntimeComponent> runtimeComponents;

            if (!_dataEntityItemCollectionToRuntimeComponents.TryGetValue(dataEntityItemCollection, out runtimeComponents))
            {
                runtimeComponents = new List<IMimicRuntimeComponent>();
                _dataEntityItemCollectionToRuntimeComponents.Add(dataEntityItemCollection, runtimeComponents);
            }

            var entity = dataEntityItemCollection.ActiveEntity;

            if (entity is IStaticDataEntity && entity.IsActive)
            {
                lock (_entitiesLastElementReceptionTimestampLock)
                {
                    _entitiesLastElementReceptionTimestamp[entity.Identifier] = DateTime.MinValue;
                }
            }

            if (!runtimeComponents.Contains(runtimeComponent))
            {
                runtimeComponents.Add(runtimeComponent);
            }
        }

        private void RegisterDataEntityItemsCollections()
        {
            GetAllItemCollections().ForEach(c => c.RegisterDataEntityItemConsumer(this));
        }

        private void UnregisterDataEntityItemsCollections()
        {
            GetAllItemCollections().ForEach(c => c.UnregisterDataEntityItemConsumer(this));
        }

        /// <summary>
        /// Subscribes to additions on the shared event collection; nothing is wired when the data
        /// manager provides none.
        /// </summary>
        private void RegisterEventItemCollection()
        {
            var itemCollection = MimicCoreManager.Instance.MimicDataManager.GetEventItemCollection();

            if (itemCollection != null)
            {
                itemCollection.ItemsAdded += OnEventItemCollectionItemsAdded;
            }
        }

        private void UnregisterEventItemCollection()
        {
            var itemCollection = MimicCoreManager.Instance.MimicDataManager.GetEventItemCollection();

            if (itemCollection != null)
            {
                itemCollection.ItemsAdded -= OnEventItemCollectionItemsAdded;
            }
        }

        /// <summary>
        /// The same handler serves additions, updates and removals, so state subscribers get each
        /// changed batch whatever the kind of change.
        /// </summary>
        private void RegisterStateItemCollection()
        {
            var itemCollection = MimicCoreManager.Instance.MimicDataManager.GetStateItemCollection();

            if (itemCollection != null)
            {
                itemCollection.ItemsAdded += OnStateItemCollectionItemsAdded;
                itemCollection.ItemsUpdated += OnStateItemCollectionItemsAdded;
                itemCollection.ItemsRemoved += OnStateItemCollectionItemsAdded;
            }
        }

        private void UnregisterStateItemCollection()
        {
            var itemCollection = MimicCoreManager.Instance.MimicDataManager.GetStateItemCollection();

            if (itemCollection != null)
            {
                itemCollection.ItemsAdded -= OnStateItemCollectionItemsAdded;
                itemCollection.ItemsUpdated -= OnStateItemCollectionItemsAdded;
                itemCollection.ItemsRemoved -= OnStateItemCollectionItemsAdded;
            }
        }

        /// <summary>
        /// Returns an array snapshot of the keys from whichever maps exist, combined without
        /// duplicates when both exist, so callers can iterate after the read lock is released. When
        /// both maps are null the result is an empty array.
        /// </summary>
        private IEnumerable<IDataEntityItemCollection> GetAllItemCollections()
        {
            _dataEntityItemCollectionsLock.EnterReadLock();

            try
            {
                if (_dataEntityItemCollectionToRuntimeComponents == null &&
                    _dataEntityItemCollectionToEventSubscribers != null)
                {
                    return _dataEntityItemCollectionToEventSubscribers.Keys.ToArray();
                }

                if (_dataEntityItemCollectionToRuntimeComponents != null &&
                    _dataEntityItemCollectionToEventSubscribers == null)
                {
                    return _dataEntityItemCollectionToRuntimeComponents.Keys.ToArray();
                }

                if (_dataEntityItemCollectionToEventSubscribers != null &&
                    _dataEntityItemCollectionToRuntimeComponents != null)
                {
                    return _dataEntityItemCollectionToRuntimeComponents.Keys
                        .Union(_dataEntityItemCollectionToEventSubscribers.Keys).Distinct().ToArray();
                }
            }
            finally
            {
                _dataEntityItemCollectionsLock.ExitReadLock();
            }

            return new IDataEntityItemCollection[0];
        }

        /// <summary>
        /// Forwards non-empty event batches to every cached event subscriber, without checking
        /// whether each one is running.
        /// </summary>
        private void OnEventItemCollectionItemsAdded(EventItemCollection sender, ItemsEventArgs<ILantariaEventItem> args)
        {
            if (!args.Items.Any())
            {
                return;
            }

            foreach (var runtimeComponent in _runtimeComponents.OfType<IMimicEventsSubscriber>())
            {
                runtimeComponent.ReceiveEvents(args.Items);
            }
        }

        /// <summary>
        /// Forwards non-empty state batches to every cached state subscriber; empty batches are
        /// dropped.
        /// </summary>
        private void OnStateItemCollectionItemsAdded(StateItemCollection sender, ItemsEventArgs<ILantariaStateItem> args)
        {
            if (!args.Items.Any())
            {
                return;
            }

            foreach (var runtimeComponent in _runtimeComponents.OfType<IMimicStatesSubscriber>())
            {
                runtimeComponent.ReceiveStates(args.Items);
            }
        }

        /// <summary>
        /// Returns the distinct groups that contain at least one runtime mimic component.
        /// </summary>
        private static IEnumerable<IMimicGroup> GetAllMimicGroups(IEnumerable<IMimicRuntimeComponent> runtimeComponents)
        {
            return runtimeComponents.OfType<IMimicComponent>().SelectMany(c => c.Groups).Distinct().ToArray();
        }

        #region Copy, Cut and Paste

        public bool CanPaste(ISelectable sourceObject)
        {
            return CanPasteClipboardData();
        }

        public void PerformPaste(ISelectable sourceObject)
        {
            if (m_designer.Active)
            {
                PasteClipboardData();
            }
        }

        /// <summary>
        /// Copy and cut are possible whenever the last selection snapshot holds at least one
        /// component; the right-click menu also needs a hit on a selected component.
        /// </summary>
        public bool CanCut
        {
            get { return m_lastSelection != null && m_lastSelection.Count > 0; }
        }

        public bool CanCopy
        {
            get { return m_lastSelection != null && m_lastSelection.Count > 0; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsCut { get; set; }

        public ISelectable Copy()
        {
            CopySelectedComponentsToClipboard();
            return this;
        }

        /// <summary>
        /// Cut only acts while the designer is active; in either case this area is returned as the
        /// selectable source.
        /// </summary>
        public ISelectable Cut()
        {
            if (m_designer != null && m_designer.Active)
            {
                CopySelectedComponentsToClipboard();
                DeleteSelectedComponents();
            }

            return this;
        }

        public string GetRepresentationText()
        {
            return string.Empty;
        }

        /// <summary>
        /// Clipboard access can fail when another process holds the clipboard or the thread is not
        /// single-threaded apartment; both cases log an error and report nothing pasteable.
        /// </summary>
        private static bool CanPasteClipboardData()
        {
            IDataObject data;

            try
            {
                data = Clipboard.GetDataObject();
            }
            catch (ExternalException ex)
            {
                _logger.Error(ex, "Error while retrieving data from clipboard.");
                return false;
            }
            catch (ThreadStateException ex)
            {
                _logger.Error(ex, "Error while retrieving data from clipboard.");
                return false;
            }

            if (data != null && data.GetDataPresent(DataFormats.Text))
            {
                return IsClipboardContentValid((string)data.GetData(DataFormats.Text));
            }

            return false;
        }

        /// <summary>
        /// Valid content must start with an XML declaration, and its first node read by the form
        /// reader must carry at least one attribute. Reader exceptions count as invalid rather than
        /// propagating.
        /// </summary>
        private static bool IsClipboardContentValid(string data)
        {
            bool result = false;

            if (!data.StartsWith(@"<?xml version="))
            {
                return false;
            }

            using (StringReader sr = new StringReader(data))
            {
                using (IReader reader = new TextFormReader(sr))
                {
                    try
                    {
                        if (reader.Read())
                        {
                            result = reader.Attributes.Count > 0;
                        }
                    }
                    catch (Exception)
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// IsPasting is raised only for the designer paste, so ChangeServiceComponentAdded sees it,
        /// and the finally block always lowers it. Afterwards each component in the current
        /// selection is rebound, given a new unique Id and notified of deserialization.
        /// </summary>
        private void PasteClipboardData()
        {
            IsPasting = true;

            try
            {
                m_designer.PasteControlsFromClipboard();
            }
            finally
            {
                IsPasting = false;
            }

            var components = GetComponents();


            foreach (IComponent selectedComponent in SelectedComponents)
            {
                TryBindComponent(selectedComponent, components);
                var component = selectedComponent as IMimicComponent;
                if (component != null)
                {
                    component.Id = Utils.GetUniqueLongId();
                    component.Deserialized();
                }
            }
        }

        /// <summary>
        /// Searches the active configuration for the first node with the given Id that is also
        /// active; inactive matches are ignored. Returns null when there is no active configuration
        /// or no match.
        /// </summary>
        public IConfigurationNode FindActiveNodeById(Guid id)
        {
            var currentConfig = MimicCoreManager.Instance.ActiveConfiguration;

            if (currentConfig != null)
            {
                return currentConfig.FindAll(n => n.Id.Equals(id) && n.IsActive, true, true).FirstOrDefault();
            }

            return null;
        }

        /// <summary>
        /// Temporarily activates the designer so its clipboard copy works, and the finally block
        /// restores the previous state. Each selected component first clones its content and is
        /// prepared for serialization before the copy.
        /// </summary>
        public void CopySelectedComponentsToClipboard()
        {
            bool previousDesignStatus = m_designer.Active;

            // Switch to design mode
            m_designer.Active = true;

            if (m_designer != null)
            {
                try
                {
                    var components = GetComponents();

                    foreach (IComponent selectedComponent in SelectedComponents)
                    {
                        var cloneableContent = selectedComponent as IMimicCloneableContent;

                        if (cloneableContent != null)
                        {
                            cloneableContent.CloneContent();
                        }

                        TryPrepareForSerialization(selectedComponent, components);
                        var mimicComponent = selectedComponent as IMimicComponent;

                        if (mimicComponent != null)
                        {
                            mimicComponent.Serializing();
                        }
                    }

                    m_designer.CopyControlsToClipboard();
                }
                finally
                {
                    // restore design status
                    m_designer.Active = previousDesignStatus;
                }
            }
        }

        #endregion Copy, Cut and Paste

        #region Selection/Notification

        public event System.EventHandler<Lantaria.EventArgs<IEnumerable<IComponent>>> ComponentSelectionChanged;

        /// <summary>
        /// Returns the designer's current selection, or null when the designer or selection service
        /// is missing; callers iterate it directly.
        /// </summary>
        public ICollection SelectedComponents
        {
            get
            {
                ICollection selection = null;

                if (m_designer != null)
                {
                    var selectionService =
                            m_designer.DesignerHost.GetService(typeof (ISelectionService)) as ISelectionService;

                    if (selectionService != null)
                        selection = selectionService.GetSelectedComponents();
                }

                return selection;
            }
        }

        /// <summary>
        /// Snapshots the selection into m_lastSelection, which CanCut, CanCopy and the right-click
        /// hit test read, then raises ComponentSelectionChanged with that snapshot.
        /// </summary>
        private void NotifyComponentSelectionChange()
        {
            m_lastSelection = new List<IComponent>();

            foreach (var comp in SelectedComponents) m_lastSelection.Add((IComponent)comp);

            if (ComponentSelectionChanged != null)
                ComponentSelectionChanged.Invoke(this, new Lantaria.EventArgs<IEnumerable<IComponent>>(m_lastSelection));
        }

        private List<IComponent> m_lastSelection;

        private void OnComponentSelectionChanged(object sender, System.EventArgs e)
        {
            NotifyComponentSelectionChange();
        }

        #endregion

        #region Deletion

        /// <summary>
        /// Deletes through the designer, which raises ComponentRemoved, so
        /// ChangeServiceComponentRemoved detaches each deleted component from its groups.
        /// </summary>
        private void DeleteSelectedComponents()
        {
            m_designer.DeleteSelected();
        } 
        #endregion
    }
}
