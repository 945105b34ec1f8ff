/*
 * Shows a modal dialog that chooses which levels of the machinery and hardware hierarchies are
 * published, and the root level name of each, while editing a private clone of the OPC server
 * configuration. ShowDialog clones the caller's configuration and loads it into the controls with
 * event handling switched off. After that, check box and text edit handlers write the control
 * values back into the clone, rebuild the preview path labels and recount conflicts by generating
 * the OPC tree from the clone. ApplyChanges is the only place where the clone's published-view
 * settings are copied into a caller's configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.OpcServer.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.OpcServer.Configuration;
using ch.AlraBex.Lantaria.OpcServer.OpcTree;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcServer.Dialogs
{
    using Resources = ch.AlraBex.Lantaria.Client.Configurator.OpcServer.Properties.Resources;

    public class PublishHierarchyStructureDialog : LantariaDialogBox
    {
        /// <summary>
        /// Placed after the root slot and after every checked level in BuildPath, so a published
        /// root makes the preview start with this separator, next to the root name box that sits to
        /// its left in the layout.
        /// </summary>
        private const string PATH_SEPARATOR = " > ";

        /// <summary>
        /// Array order, not tab or designer order, sets the order of path segments: facility,
        /// machine train, machine, machine component, point.
        /// </summary>
        private readonly CheckEdit[] m_orderedMachineryCheckEdits;

        /// <summary>
        /// Hardware path segment order: device, then processing block.
        /// </summary>
        private readonly CheckEdit[] m_orderedHardwareCheckEdits;
        /// <summary>
        /// Cleared while ShowDialog loads the controls. Setting any Checked fires a handler that
        /// copies every check box into the clone, so the boxes not loaded yet would overwrite the
        /// values still to be read from the clone.
        /// </summary>
        private bool m_handleEvents = true;
        /// <summary>
        /// Clone edited by the handlers. It stays null until ShowDialog gets a non-null
        /// configuration, and every handler skips its writes while it is null.
        /// </summary>
        private OpcServerConfiguration m_opcServerConfiguration;

        /// <summary>
        /// Used only as input for conflict counting; null hides all conflict warnings.
        /// </summary>
        private LantariaConfiguration m_lantariaConfiguration;

        private IContainer components;
        private SimpleButton m_simpleButtonOk;
        private SimpleButton m_simpleButtonCancel;
        private LayoutControl m_layoutControl;
        private TextEdit m_textEditMachineryName;
        private CheckEdit m_checkEditMachine;
        private CheckEdit m_checkEditMachineTrain;
        private CheckEdit m_checkEditFacility;
        private CheckEdit m_checkEditMachineComponent;
        private CheckEdit m_checkEditMachineryRoot;
        private CheckEdit m_checkEditPoint;
        private LayoutControlGroup m_layoutControlGroup;
        private LayoutControlItem m_layoutControlItemPoint;
        private LayoutControlItem m_layoutControlItemBearing;
        private LayoutControlItem m_layoutControlItemMachineTrain;
        private LayoutControlItem m_layoutControlItemMachine;
        private LayoutControlItem m_layoutControlItemFacility;
        private LayoutControlItem m_layoutControlItemMachineryName;
        private LabelControl m_labelControlConflictInfo;
        private LabelControl m_labelControlHardwareConflict;
        private LabelControl m_labelControlHardwarePath;
        private TextEdit m_textEditHardwareName;
        private CheckEdit m_checkEditProcessingBlock;
        private CheckEdit m_checkEditDevice;
        private CheckEdit m_checkEditHardwareRoot;
        private LabelControl m_labelControlMachineryConflict;
        private LabelControl m_labelControlMachineryPath;
        private LayoutControlItem m_layoutControlItemConflictInfo;
        private LayoutControlGroup m_layoutControlGroupMachinery;
        private LayoutControlItem m_layoutControlItemMachineryRoot;
        private LayoutControlItem m_layoutControlItemMachineryPath;
        private LayoutControlItem m_layoutControlItemMachineryConflict;
        private LayoutControlGroup m_layoutControlGroupHardware;
        private LayoutControlItem m_layoutControlItemHardwareRoot;
        private LayoutControlItem m_layoutControlItemHardwareName;
        private LayoutControlItem m_layoutControlItemHardwareConflict;
        private LayoutControlItem m_layoutControlItemDevice;
        private LayoutControlItem m_layoutControlItemProcessingBlock;
        private LayoutControlItem m_layoutControlItemHardwarePath;
        private LayoutControlItem m_layoutControlItemCancel;
        private LayoutControlItem m_layoutControlItemOk;
        private EmptySpaceItem m_emptySpaceItemBottom;
        private EmptySpaceItem emptySpaceItem2;
        private DXErrorProvider m_dxErrorProvider;

        public PublishHierarchyStructureDialog()
        {
            InitializeComponent();

            // One 16 by 16 warning bitmap is shared by the three conflict layout items.
            var resizedIcon = SystemIcons.Warning.ToBitmap().Resize(16, 16);
            m_layoutControlItemConflictInfo.Image = resizedIcon;
            m_layoutControlItemMachineryConflict.Image = resizedIcon;
            m_layoutControlItemHardwareConflict.Image = resizedIcon;

            // Built after InitializeComponent, because the check edit fields are null before it
            // runs.
            m_orderedMachineryCheckEdits = new[]
                                               {
                                                   m_checkEditFacility,
                                                   m_checkEditMachineTrain,
                                                   m_checkEditMachine,
                                                   m_checkEditMachineComponent,
                                                   m_checkEditPoint
                                               };

            m_orderedHardwareCheckEdits = new[] { m_checkEditDevice, m_checkEditProcessingBlock };
        }

        /// <summary>
        /// Loads the given configuration into the controls and shows the dialog modally. With a
        /// null opcServerConfiguration the controls keep their designer state and no changes are
        /// recorded. A null lantariaConfiguration hides all conflict warnings.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner, OpcServerConfiguration opcServerConfiguration,
            LantariaConfiguration lantariaConfiguration)
        {
            if (opcServerConfiguration != null)
            {
                // Edits go to a clone, so the caller's object stays untouched until ApplyChanges
                // is called.
                m_opcServerConfiguration = opcServerConfiguration.Clone();

                m_handleEvents = false;
                m_textEditMachineryName.Text = m_opcServerConfiguration.PublishedMachineryView.RootLevelName;
                m_checkEditMachineryRoot.Checked = m_opcServerConfiguration.PublishedMachineryView.PublishRootLevel;
                m_checkEditFacility.Checked = m_opcServerConfiguration.PublishedMachineryView.PublishFacilityLevel;
                m_checkEditMachineTrain.Checked =
                    m_opcServerConfiguration.PublishedMachineryView.PublishMachineTrainLevel;
                m_checkEditMachine.Checked = m_opcServerConfiguration.PublishedMachineryView.PublishMachineLevel;
                m_checkEditMachineComponent.Checked =
                    m_opcServerConfiguration.PublishedMachineryView.PublishMachineComponentLevel;
                m_checkEditPoint.Checked = m_opcServerConfiguration.PublishedMachineryView.PublishPointLevel;

                m_textEditHardwareName.Text = m_opcServerConfiguration.PublishedHardwareView.RootLevelName;
                m_checkEditHardwareRoot.Checked = m_opcServerConfiguration.PublishedHardwareView.PublishRootLevel;
                m_checkEditDevice.Checked = m_opcServerConfiguration.PublishedHardwareView.PublishDeviceLevel;
                m_checkEditProcessingBlock.Checked =
                    m_opcServerConfiguration.PublishedHardwareView.PublishProcessingBlockLevel;
                // The path labels are not refreshed here; OnShown does that once the form is
                // visible.
                m_handleEvents = true;
            }

            // Assigned even when null, so a value from an earlier showing is replaced.
            m_lantariaConfiguration = lantariaConfiguration;

            return base.ShowDialog(owner);
        }

        /// <summary>
        /// Copies eleven settings from the clone into the given configuration: root name, root flag
        /// and five level flags for machinery, and root name, root flag and two level flags for
        /// hardware. It does nothing if either object is null, for example when ShowDialog never
        /// received a configuration. It reads the clone as the handlers left it.
        /// </summary>
        public void ApplyChanges(OpcServerConfiguration opcServerConfiguration)
        {
            if (opcServerConfiguration != null && m_opcServerConfiguration != null)
            {
                opcServerConfiguration.PublishedMachineryView.RootLevelName =
                    m_opcServerConfiguration.PublishedMachineryView.RootLevelName;
                opcServerConfiguration.PublishedMachineryView.PublishRootLevel =
                    m_opcServerConfiguration.PublishedMachineryView.PublishRootLevel;
                opcServerConfiguration.PublishedMachineryView.PublishFacilityLevel =
                    m_opcServerConfiguration.PublishedMachineryView.PublishFacilityLevel;
                opcServerConfiguration.PublishedMachineryView.PublishMachineTrainLevel =
                    m_opcServerConfiguration.PublishedMachineryView.PublishMachineTrainLevel;
                opcServerConfiguration.PublishedMachineryView.PublishMachineLevel =
                    m_opcServerConfiguration.PublishedMachineryView.PublishMachineLevel;
                opcServerConfiguration.PublishedMachineryView.PublishMachineComponentLevel =
                    m_opcServerConfiguration.PublishedMachineryView.PublishMachineComponentLevel;
                opcServerConfiguration.PublishedMachineryView.PublishPointLevel =
                    m_opcServerConfiguration.PublishedMachineryView.PublishPointLevel;

                opcServerConfiguration.PublishedHardwareView.RootLevelName =
                    m_opcServerConfiguration.PublishedHardwareView.RootLevelName;
                opcServerConfiguration.PublishedHardwareView.PublishRootLevel =
                    m_opcServerConfiguration.PublishedHardwareView.PublishRootLevel;
                opcServerConfiguration.PublishedHardwareView.PublishDeviceLevel =
                    m_opcServerConfiguration.PublishedHardwareView.PublishDeviceLevel;
                opcServerConfiguration.PublishedHardwareView.PublishProcessingBlockLevel =
                    m_opcServerConfiguration.PublishedHardwareView.PublishProcessingBlockLevel;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // The handlers ignore sender and args, so null is passed. This fills both path labels
            // and sets root name visibility from the loaded check states.
            OnMachineryCheckStateChanged(null, null);
            OnHardwareCheckStateChanged(null, null);
            UpdateConflict();
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            // Both buttons share this handler; each button's designer-set DialogResult (OK or
            // Cancel) becomes the form's result.
            DialogResult = ((SimpleButton)sender).DialogResult;
            Close();
        }

        /// <summary>
        /// Copies all six machinery check boxes into the clone, not just the one that changed, so
        /// any single event leaves the clone fully in sync. The path label and conflict count are
        /// refreshed even when there is no clone.
        /// </summary>
        private void OnMachineryCheckStateChanged(object sender, EventArgs e)
        {
            if (m_handleEvents)
            {
                if (m_opcServerConfiguration != null)
                {
                    m_opcServerConfiguration.PublishedMachineryView.PublishRootLevel =
                        m_checkEditMachineryRoot.Checked;
                    m_opcServerConfiguration.PublishedMachineryView.PublishFacilityLevel =
                        m_checkEditFacility.Checked;
                    m_opcServerConfiguration.PublishedMachineryView.PublishMachineTrainLevel =
                        m_checkEditMachineTrain.Checked;
                    m_opcServerConfiguration.PublishedMachineryView.PublishMachineLevel = m_checkEditMachine.Checked;
                    m_opcServerConfiguration.PublishedMachineryView.PublishMachineComponentLevel =
                        m_checkEditMachineComponent.Checked;
                    m_opcServerConfiguration.PublishedMachineryView.PublishPointLevel = m_checkEditPoint.Checked;
                }

                m_labelControlMachineryPath.Text = BuildPath(m_checkEditMachineryRoot, m_orderedMachineryCheckEdits,
                    m_layoutControlItemMachineryName);
                UpdateConflict();
            }
        }

        /// <summary>
        /// Hardware counterpart of the machinery handler; it copies all three hardware check boxes
        /// before rebuilding the path and recounting conflicts.
        /// </summary>
        private void OnHardwareCheckStateChanged(object sender, EventArgs e)
        {
            if (m_handleEvents)
            {
                if (m_opcServerConfiguration != null)
                {
                    m_opcServerConfiguration.PublishedHardwareView.PublishRootLevel = m_checkEditHardwareRoot.Checked;
                    m_opcServerConfiguration.PublishedHardwareView.PublishDeviceLevel = m_checkEditDevice.Checked;
                    m_opcServerConfiguration.PublishedHardwareView.PublishProcessingBlockLevel =
                        m_checkEditProcessingBlock.Checked;
                }

                m_labelControlHardwarePath.Text = BuildPath(m_checkEditHardwareRoot, m_orderedHardwareCheckEdits,
                    m_layoutControlItemHardwareName);
                UpdateConflict();
            }
        }

        /// <summary>
        /// Shared by both name boxes. Leaving either one writes both names into the clone and then
        /// recounts conflicts, because a name change can alter the generated tree.
        /// </summary>
        private void OnTextEditLeave(object sender, EventArgs e)
        {
            if (m_handleEvents)
            {
                if (m_opcServerConfiguration != null)
                {
                    m_opcServerConfiguration.PublishedMachineryView.RootLevelName = m_textEditMachineryName.Text;
                    m_opcServerConfiguration.PublishedHardwareView.RootLevelName = m_textEditHardwareName.Text;
                }

                UpdateConflict();
            }
        }

        /// <summary>
        /// Shared by both name boxes. Text that is empty or only whitespace is rejected through
        /// Trim. Cancelling keeps focus in the field and shows the error icon at its middle right.
        /// Valid text clears the error by setting it to null.
        /// </summary>
        private void OnRootNameValidating(object sender, CancelEventArgs e)
        {
            var editField = (TextEdit)sender;
            if (string.IsNullOrEmpty(editField.Text.Trim()))
            {
                e.Cancel = true;
                m_dxErrorProvider.SetError(editField, Resources.PublishHierarchyStructureDialog_InvalidRootName);
                m_dxErrorProvider.SetIconAlignment(editField, ErrorIconAlignment.MiddleRight);
            }
            else
            {
                e.Cancel = false;
                m_dxErrorProvider.SetError(editField, null);
            }
        }

        /// <summary>
        /// Returns the preview path and, as a side effect, shows or hides the root name layout
        /// item. Example: with the root checked and levels A and B checked, the result is
        /// separator, A, separator, B, separator, then the measurement text.
        /// </summary>
        private static string BuildPath(CheckEdit rootCheckEdit,
            IEnumerable<CheckEdit> otherOrderedCheckEdits,
            LayoutControlItem rootNameLayoutControlItem)
        {
            var pathStringBuilder = new StringBuilder();

            // The root name box is shown only while the root level is published.
            rootNameLayoutControlItem.Visibility = LayoutVisibilityConvertor.FromBoolean(rootCheckEdit.Checked);
            if (rootCheckEdit.Checked)
            {
                pathStringBuilder.Append(PATH_SEPARATOR);
            }

            // Unchecked levels are left out of the path entirely instead of leaving an empty slot.
            foreach (var checkedEdit in otherOrderedCheckEdits.Where(ce => ce.Checked).ToArray())
            {
                pathStringBuilder.Append(checkedEdit.Text);
                pathStringBuilder.Append(PATH_SEPARATOR);
            }

            // Always the last segment; when nothing is checked, the path consists of this text
            // alone.
            pathStringBuilder.Append(Resources.Measurement);

            return pathStringBuilder.ToString();
        }

        /// <summary>
        /// Regenerates the whole OPC tree from the clone on every call, which happens on each check
        /// change and each name box leave. It then counts the conflicting nodes per view.
        /// </summary>
        private void UpdateConflict()
        {
            if (m_opcServerConfiguration != null && m_lantariaConfiguration != null)
            {
                var opcTreeNodes = m_opcServerConfiguration.GenerateOpcTree(m_lantariaConfiguration, false);

                var machineryConflictCount = 0;
                var hardwareConflictCount = 0;

                foreach (var opcTreeNode in opcTreeNodes)
                {
                    CountConflicts(opcTreeNode, ref machineryConflictCount, ref hardwareConflictCount);
                }

                // Example: 2 machinery conflicts and 0 hardware conflicts show the machinery
                // warning with 2 formatted into ConflictCount, hide the hardware warning and show
                // the general info line.
                m_layoutControlItemMachineryConflict.Visibility =
                    LayoutVisibilityConvertor.FromBoolean(machineryConflictCount > 0);
                m_labelControlMachineryConflict.Text = string.Format(Resources.ConflictCount, machineryConflictCount);

                m_layoutControlItemHardwareConflict.Visibility =
                    LayoutVisibilityConvertor.FromBoolean(hardwareConflictCount > 0);
                m_labelControlHardwareConflict.Text = string.Format(Resources.ConflictCount, hardwareConflictCount);

                m_layoutControlItemConflictInfo.Visibility =
                    LayoutVisibilityConvertor.FromBoolean(machineryConflictCount > 0 || hardwareConflictCount > 0);
            }
            else
            {
                // Without both configurations, all three warnings are hidden; the count labels
                // keep their previous text.
                m_layoutControlItemMachineryConflict.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
                m_layoutControlItemHardwareConflict.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
                m_layoutControlItemConflictInfo.Visibility = LayoutVisibilityConvertor.FromBoolean(false);
            }
        }

        /// <summary>
        /// Depth-first walk through the node and all its descendants. A node with any conflicting
        /// nodes adds one to the counter for its own view, however many nodes it conflicts with.
        /// Nodes of other views are not counted, but their children are still visited.
        /// </summary>
        private static void CountConflicts(OpcTreeNode opcTreeNode, ref int machineryConflictCount,
            ref int hardwareConflictCount)
        {
            if (opcTreeNode.ConflictingNodes.Length > 0)
            {
                if (Equals(opcTreeNode.View, ConfigurationView.Machinery))
                {
                    machineryConflictCount++;
                }
                else if (Equals(opcTreeNode.View, ConfigurationView.Hardware))
                {
                    hardwareConflictCount++;
                }
            }

            foreach (var node in opcTreeNode.Children)
            {
                CountConflicts(node, ref machineryConflictCount, ref hardwareConflictCount);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the error provider, which was created with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The machinery root check edit and the five machinery
        /// level check edits raise OnMachineryCheckStateChanged, and the three hardware check edits
        /// raise OnHardwareCheckStateChanged. Both name boxes use OnTextEditLeave and
        /// OnRootNameValidating and accept at most 30 characters. Both buttons use OnButtonClick.
        /// m_layoutControlItemBearing hosts m_checkEditMachineComponent.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_simpleButtonOk = new SimpleButton();
            m_layoutControl = new LayoutControl();
            m_simpleButtonCancel = new SimpleButton();
            m_labelControlConflictInfo = new LabelControl();
            m_labelControlHardwareConflict = new LabelControl();
            m_labelControlHardwarePath = new LabelControl();
            m_textEditHardwareName = new TextEdit();
            m_checkEditProcessingBlock = new CheckEdit();
            m_checkEditDevice = new CheckEdit();
            m_checkEditHardwareRoot = new CheckEdit();
            m_labelControlMachineryConflict = new LabelControl();
            m_labelControlMachineryPath = new LabelControl();
            m_textEditMachineryName = new TextEdit();
            m_checkEditMachine = new CheckEdit();
            m_checkEditMachineTrain = new CheckEdit();
            m_checkEditFacility = new CheckEdit();
            m_checkEditMachineComponent = new CheckEdit();
            m_checkEditMachineryRoot = new CheckEdit();
            m_checkEditPoint = new CheckEdit();
            m_layoutControlGroup = new LayoutControlGroup();
            m_layoutControlItemConflictInfo = new LayoutControlItem();
            m_layoutControlGroupMachinery = new LayoutControlGroup();
            m_layoutControlItemMachineryRoot = new LayoutControlItem();
            m_layoutControlItemFacility = new LayoutControlItem();
            m_layoutControlItemMachineTrain = new LayoutControlItem();
            m_layoutControlItemMachine = new LayoutControlItem();
            m_layoutControlItemBearing = new LayoutControlItem();
            m_layoutControlItemPoint = new LayoutControlItem();
            m_layoutControlItemMachineryName = new LayoutControlItem();
            m_layoutControlItemMachineryPath = new LayoutControlItem();
            m_layoutControlItemMachineryConflict = new LayoutControlItem();
            m_layoutControlGroupHardware = new LayoutControlGroup();
            m_layoutControlItemHardwareRoot = new LayoutControlItem();
            m_layoutControlItemHardwareName = new LayoutControlItem();
            m_layoutControlItemHardwareConflict = new LayoutControlItem();
            m_layoutControlItemDevice = new LayoutControlItem();
            m_layoutControlItemProcessingBlock = new LayoutControlItem();
            m_layoutControlItemHardwarePath = new LayoutControlItem();
            m_layoutControlItemCancel = new LayoutControlItem();
            m_layoutControlItemOk = new LayoutControlItem();
            m_emptySpaceItemBottom = new EmptySpaceItem();
            emptySpaceItem2 = new EmptySpaceItem();
            m_dxErrorProvider = new DXErrorProvider(components);
            ((ISupportInitialize)m_layoutControl).BeginInit();
            m_layoutControl.SuspendLayout();
            ((ISupportInitialize)m_textEditHardwareName.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditProcessingBlock.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditDevice.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditHardwareRoot.Properties).BeginInit();
            ((ISupportInitialize)m_textEditMachineryName.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditMachine.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditMachineTrain.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditFacility.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditMachineComponent.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditMachineryRoot.Properties).BeginInit();
            ((ISupportInitialize)m_checkEditPoint.Properties).BeginInit();
            ((ISupportInitialize)m_layoutControlGroup).BeginInit();
            ((ISupportInitialize)m_layoutControlItemConflictInfo).BeginInit();
            ((ISupportInitialize)m_layoutControlGroupMachinery).BeginInit();
            ((ISupportInitialize)m_layoutControlItemMachineryRoot).BeginInit();
            ((ISupportInitialize)m_layoutControlItemFacility).BeginInit();
            ((ISupportInitialize)m_layoutControlItemMachineTrain).BeginInit();
            ((ISupportInitialize)m_layoutControlItemMachine).BeginInit();
            ((ISupportInitialize)m_layoutControlItemBearing).BeginInit();
            ((ISupportInitialize)m_layoutControlItemPoint).BeginInit();
            ((ISupportInitialize)m_layoutControlItemMachineryName).BeginInit();
            ((ISupportInitialize)m_layoutControlItemMachineryPath).BeginInit();
            ((ISupportInitialize)m_layoutControlItemMachineryConflict).BeginInit();
            ((ISupportInitialize)m_layoutControlGroupHardware).BeginInit();
            ((ISupportInitialize)m_layoutControlItemHardwareRoot).BeginInit();
            ((ISupportInitialize)m_layoutControlItemHardwareName).BeginInit();
            ((ISupportInitialize)m_layoutControlItemHardwareConflict).BeginInit();
            ((ISupportInitialize)m_layoutControlItemDevice).BeginInit();
            ((ISupportInitialize)m_layoutControlItemProcessingBlock).BeginInit();
            ((ISupportInitialize)m_layoutControlItemHardwarePath).BeginInit();
            ((ISupportInitialize)m_layoutControlItemCancel).BeginInit();
            ((ISupportInitialize)m_layoutControlItemOk).BeginInit();
            ((ISupportInitialize)m_emptySpaceItemBottom).BeginInit();
            ((ISupportInitialize)emptySpaceItem2).BeginInit();
            ((ISupportInitialize)m_dxErrorProvider).BeginInit();
            SuspendLayout();

            // m_simpleButtonOk
            m_simpleButtonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_simpleButtonOk.DialogResult = DialogResult.OK;
            m_simpleButtonOk.Location = new Point(575, 284);
            m_simpleButtonOk.Size = new Size(75, 23);
            m_simpleButtonOk.StyleController = m_layoutControl;
            m_simpleButtonOk.TabIndex = 0;
            m_simpleButtonOk.Click += OnButtonClick;

            // m_layoutControl
            m_layoutControl.Controls.Add(m_simpleButtonCancel);
            m_layoutControl.Controls.Add(m_simpleButtonOk);
            m_layoutControl.Controls.Add(m_labelControlConflictInfo);
            m_layoutControl.Controls.Add(m_labelControlHardwareConflict);
            m_layoutControl.Controls.Add(m_labelControlHardwarePath);
            m_layoutControl.Controls.Add(m_textEditHardwareName);
            m_layoutControl.Controls.Add(m_checkEditProcessingBlock);
            m_layoutControl.Controls.Add(m_checkEditDevice);
            m_layoutControl.Controls.Add(m_checkEditHardwareRoot);
            m_layoutControl.Controls.Add(m_labelControlMachineryConflict);
            m_layoutControl.Controls.Add(m_labelControlMachineryPath);
            m_layoutControl.Controls.Add(m_textEditMachineryName);
            m_layoutControl.Controls.Add(m_checkEditMachine);
            m_layoutControl.Controls.Add(m_checkEditMachineTrain);
            m_layoutControl.Controls.Add(m_checkEditFacility);
            m_layoutControl.Controls.Add(m_checkEditMachineComponent);
            m_layoutControl.Controls.Add(m_checkEditMachineryRoot);
            m_layoutControl.Controls.Add(m_checkEditPoint);
            m_layoutControl.Dock = DockStyle.Fill;
            m_layoutControl.Location = new Point(0, 0);
            m_layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize =
                new Rectangle(327, 146, 408, 379);
            m_layoutControl.OptionsView.UseDefaultDragAndDropRendering = false;
            m_layoutControl.Root = m_layoutControlGroup;
            m_layoutControl.Size = new Size(741, 319);
            m_layoutControl.TabIndex = 2;
            m_layoutControl.AllowCustomization = false;

            // m_simpleButtonCancel
            m_simpleButtonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_simpleButtonCancel.DialogResult = DialogResult.Cancel;
            m_simpleButtonCancel.Location = new Point(654, 284);
            m_simpleButtonCancel.Size = new Size(75, 23);
            m_simpleButtonCancel.StyleController = m_layoutControl;
            m_simpleButtonCancel.TabIndex = 1;
            m_simpleButtonCancel.Click += OnButtonClick;

            // m_labelControlConflictInfo
            m_labelControlConflictInfo.Appearance.ForeColor = SystemColors.GrayText;
            m_labelControlConflictInfo.Appearance.Options.UseForeColor = true;
            m_labelControlConflictInfo.Location = new Point(18, 224);
            m_labelControlConflictInfo.Size = new Size(275, 13);
            m_labelControlConflictInfo.StyleController = m_layoutControl;
            m_labelControlConflictInfo.TabIndex = 19;

            // m_labelControlHardwareConflict
            m_labelControlHardwareConflict.Appearance.ForeColor = SystemColors.GrayText;
            m_labelControlHardwareConflict.Appearance.Options.UseForeColor = true;
            m_labelControlHardwareConflict.Location = new Point(30, 195);
            m_labelControlHardwareConflict.Size = new Size(84, 13);
            m_labelControlHardwareConflict.StyleController = m_layoutControl;
            m_labelControlHardwareConflict.TabIndex = 18;

            // m_labelControlHardwarePath
            m_labelControlHardwarePath.Location = new Point(207, 171);
            m_labelControlHardwarePath.Size = new Size(510, 20);
            m_labelControlHardwarePath.StyleController = m_layoutControl;
            m_labelControlHardwarePath.TabIndex = 17;

            // m_textEditHardwareName
            m_textEditHardwareName.Location = new Point(24, 171);
            m_textEditHardwareName.Properties.MaxLength = 30;
            m_textEditHardwareName.Size = new Size(179, 20);
            m_textEditHardwareName.StyleController = m_layoutControl;
            m_textEditHardwareName.TabIndex = 16;
            m_textEditHardwareName.Leave += OnTextEditLeave;
            m_textEditHardwareName.Validating += OnRootNameValidating;

            // m_checkEditProcessingBlock
            m_checkEditProcessingBlock.Location = new Point(185, 148);
            m_checkEditProcessingBlock.Size = new Size(532, 19);
            m_checkEditProcessingBlock.StyleController = m_layoutControl;
            m_checkEditProcessingBlock.TabIndex = 15;
            m_checkEditProcessingBlock.CheckStateChanged += OnHardwareCheckStateChanged;

            // m_checkEditDevice
            m_checkEditDevice.Location = new Point(98, 148);
            m_checkEditDevice.Size = new Size(83, 19);
            m_checkEditDevice.StyleController = m_layoutControl;
            m_checkEditDevice.TabIndex = 14;
            m_checkEditDevice.CheckStateChanged += OnHardwareCheckStateChanged;

            // m_checkEditHardwareRoot
            m_checkEditHardwareRoot.Location = new Point(24, 148);
            m_checkEditHardwareRoot.Size = new Size(70, 19);
            m_checkEditHardwareRoot.StyleController = m_layoutControl;
            m_checkEditHardwareRoot.TabIndex = 13;
            m_checkEditHardwareRoot.CheckStateChanged += OnHardwareCheckStateChanged;

            // m_labelControlMachineryConflict
            m_labelControlMachineryConflict.Appearance.ForeColor = SystemColors.GrayText;
            m_labelControlMachineryConflict.Appearance.Options.UseForeColor = true;
            m_labelControlMachineryConflict.Location = new Point(30, 89);
            m_labelControlMachineryConflict.Size = new Size(86, 13);
            m_labelControlMachineryConflict.StyleController = m_layoutControl;
            m_labelControlMachineryConflict.TabIndex = 12;

            // m_labelControlMachineryPath
            m_labelControlMachineryPath.Location = new Point(207, 65);
            m_labelControlMachineryPath.Size = new Size(510, 20);
            m_labelControlMachineryPath.StyleController = m_layoutControl;
            m_labelControlMachineryPath.TabIndex = 11;

            // m_textEditMachineryName
            m_textEditMachineryName.Location = new Point(24, 65);
            m_textEditMachineryName.Properties.MaxLength = 30;
            m_textEditMachineryName.Size = new Size(179, 20);
            m_textEditMachineryName.StyleController = m_layoutControl;
            m_textEditMachineryName.TabIndex = 10;
            m_textEditMachineryName.Leave += OnTextEditLeave;
            m_textEditMachineryName.Validating += OnRootNameValidating;

            // m_checkEditMachine
            m_checkEditMachine.Location = new Point(383, 42);
            m_checkEditMachine.Size = new Size(103, 19);
            m_checkEditMachine.StyleController = m_layoutControl;
            m_checkEditMachine.TabIndex = 9;
            m_checkEditMachine.CheckStateChanged += OnMachineryCheckStateChanged;

            // m_checkEditMachineTrain
            m_checkEditMachineTrain.Location = new Point(248, 42);
            m_checkEditMachineTrain.Size = new Size(131, 19);
            m_checkEditMachineTrain.StyleController = m_layoutControl;
            m_checkEditMachineTrain.TabIndex = 8;
            m_checkEditMachineTrain.CheckStateChanged += OnMachineryCheckStateChanged;

            // m_checkEditFacility
            m_checkEditFacility.Location = new Point(127, 42);
            m_checkEditFacility.Size = new Size(117, 19);
            m_checkEditFacility.StyleController = m_layoutControl;
            m_checkEditFacility.TabIndex = 7;
            m_checkEditFacility.CheckStateChanged += OnMachineryCheckStateChanged;

            // m_checkEditMachineComponent
            m_checkEditMachineComponent.Location = new Point(490, 42);
            m_checkEditMachineComponent.Size = new Size(124, 19);
            m_checkEditMachineComponent.StyleController = m_layoutControl;
            m_checkEditMachineComponent.TabIndex = 6;
            m_checkEditMachineComponent.CheckStateChanged += OnMachineryCheckStateChanged;

            // m_checkEditMachineryRoot
            m_checkEditMachineryRoot.Location = new Point(24, 42);
            m_checkEditMachineryRoot.Size = new Size(99, 19);
            m_checkEditMachineryRoot.StyleController = m_layoutControl;
            m_checkEditMachineryRoot.TabIndex = 5;
            m_checkEditMachineryRoot.CheckStateChanged += OnMachineryCheckStateChanged;

            // m_checkEditPoint
            m_checkEditPoint.Location = new Point(618, 42);
            m_checkEditPoint.Size = new Size(99, 19);
            m_checkEditPoint.StyleController = m_layoutControl;
            m_checkEditPoint.TabIndex = 4;
            m_checkEditPoint.CheckStateChanged += OnMachineryCheckStateChanged;

            // m_layoutControlGroup
            m_layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            m_layoutControlGroup.GroupBordersVisible = false;
            m_layoutControlGroup.Items.AddRange(new BaseLayoutItem[]
                                                    {
                                                        m_layoutControlItemConflictInfo,
                                                        m_layoutControlGroupMachinery,
                                                        m_layoutControlGroupHardware,
                                                        m_layoutControlItemCancel,
                                                        m_layoutControlItemOk,
                                                        m_emptySpaceItemBottom,
                                                        emptySpaceItem2
                                                    });
            m_layoutControlGroup.Size = new Size(741, 319);
            m_layoutControlGroup.TextVisible = false;

            // m_layoutControlItemConflictInfo
            m_layoutControlItemConflictInfo.BestFitWeight = 20;
            m_layoutControlItemConflictInfo.Control = m_labelControlConflictInfo;
            m_layoutControlItemConflictInfo.Location = new Point(0, 212);
            m_layoutControlItemConflictInfo.Size = new Size(721, 17);
            m_layoutControlItemConflictInfo.TextSize = new Size(3, 13);

            // m_layoutControlGroupMachinery
            m_layoutControlGroupMachinery.BestFitWeight = 200;
            m_layoutControlGroupMachinery.Items.AddRange(new BaseLayoutItem[]
                                                             {
                                                                 m_layoutControlItemMachineryRoot,
                                                                 m_layoutControlItemFacility,
                                                                 m_layoutControlItemMachineTrain,
                                                                 m_layoutControlItemMachine,
                                                                 m_layoutControlItemBearing,
                                                                 m_layoutControlItemPoint,
                                                                 m_layoutControlItemMachineryName,
                                                                 m_layoutControlItemMachineryPath,
                                                                 m_layoutControlItemMachineryConflict
                                                             });
            m_layoutControlGroupMachinery.Location = new Point(0, 0);
            m_layoutControlGroupMachinery.Size = new Size(721, 106);

            // m_layoutControlItemMachineryRoot
            m_layoutControlItemMachineryRoot.Control = m_checkEditMachineryRoot;
            m_layoutControlItemMachineryRoot.Location = new Point(0, 0);
            m_layoutControlItemMachineryRoot.Size = new Size(103, 23);
            m_layoutControlItemMachineryRoot.TextSize = new Size(0, 0);
            m_layoutControlItemMachineryRoot.TextVisible = false;

            // m_layoutControlItemFacility
            m_layoutControlItemFacility.Control = m_checkEditFacility;
            m_layoutControlItemFacility.Location = new Point(103, 0);
            m_layoutControlItemFacility.Size = new Size(121, 23);
            m_layoutControlItemFacility.TextSize = new Size(0, 0);
            m_layoutControlItemFacility.TextVisible = false;

            // m_layoutControlItemMachineTrain
            m_layoutControlItemMachineTrain.Control = m_checkEditMachineTrain;
            m_layoutControlItemMachineTrain.Location = new Point(224, 0);
            m_layoutControlItemMachineTrain.Size = new Size(135, 23);
            m_layoutControlItemMachineTrain.TextSize = new Size(0, 0);
            m_layoutControlItemMachineTrain.TextVisible = false;

            // m_layoutControlItemMachine
            m_layoutControlItemMachine.Control = m_checkEditMachine;
            m_layoutControlItemMachine.Location = new Point(359, 0);
            m_layoutControlItemMachine.Size = new Size(107, 23);
            m_layoutControlItemMachine.TextSize = new Size(0, 0);
            m_layoutControlItemMachine.TextVisible = false;

            // m_layoutControlItemBearing
            m_layoutControlItemBearing.Control = m_checkEditMachineComponent;
            m_layoutControlItemBearing.Location = new Point(466, 0);
            m_layoutControlItemBearing.Size = new Size(128, 23);
            m_layoutControlItemBearing.TextSize = new Size(0, 0);
            m_layoutControlItemBearing.TextVisible = false;

            // m_layoutControlItemPoint
            m_layoutControlItemPoint.Control = m_checkEditPoint;
            m_layoutControlItemPoint.Location = new Point(594, 0);
            m_layoutControlItemPoint.Size = new Size(103, 23);
            m_layoutControlItemPoint.TextSize = new Size(0, 0);
            m_layoutControlItemPoint.TextVisible = false;

            // m_layoutControlItemMachineryName
            m_layoutControlItemMachineryName.Control = m_textEditMachineryName;
            m_layoutControlItemMachineryName.Location = new Point(0, 23);
            m_layoutControlItemMachineryName.MaxSize = new Size(204, 24);
            m_layoutControlItemMachineryName.MinSize = new Size(154, 24);
            m_layoutControlItemMachineryName.Size = new Size(183, 24);
            m_layoutControlItemMachineryName.SizeConstraintsType = SizeConstraintsType.Custom;
            m_layoutControlItemMachineryName.TextSize = new Size(0, 0);
            m_layoutControlItemMachineryName.TextVisible = false;

            // m_layoutControlItemMachineryPath
            m_layoutControlItemMachineryPath.Control = m_labelControlMachineryPath;
            m_layoutControlItemMachineryPath.Location = new Point(183, 23);
            m_layoutControlItemMachineryPath.MaxSize = new Size(0, 24);
            m_layoutControlItemMachineryPath.MinSize = new Size(78, 24);
            m_layoutControlItemMachineryPath.Size = new Size(514, 24);
            m_layoutControlItemMachineryPath.SizeConstraintsType = SizeConstraintsType.Custom;
            m_layoutControlItemMachineryPath.TextSize = new Size(0, 0);
            m_layoutControlItemMachineryPath.TextVisible = false;

            // m_layoutControlItemMachineryConflict
            m_layoutControlItemMachineryConflict.Control = m_labelControlMachineryConflict;
            m_layoutControlItemMachineryConflict.Location = new Point(0, 47);
            m_layoutControlItemMachineryConflict.Size = new Size(697, 17);
            m_layoutControlItemMachineryConflict.TextSize = new Size(3, 13);

            // m_layoutControlGroupHardware
            m_layoutControlGroupHardware.BestFitWeight = 200;
            m_layoutControlGroupHardware.Items.AddRange(new BaseLayoutItem[]
                                                            {
                                                                m_layoutControlItemHardwareRoot,
                                                                m_layoutControlItemHardwareName,
                                                                m_layoutControlItemHardwareConflict,
                                                                m_layoutControlItemDevice,
                                                                m_layoutControlItemProcessingBlock,
                                                                m_layoutControlItemHardwarePath
                                                            });
            m_layoutControlGroupHardware.Location = new Point(0, 106);
            m_layoutControlGroupHardware.Size = new Size(721, 106);

            // m_layoutControlItemHardwareRoot
            m_layoutControlItemHardwareRoot.Control = m_checkEditHardwareRoot;
            m_layoutControlItemHardwareRoot.Location = new Point(0, 0);
            m_layoutControlItemHardwareRoot.Size = new Size(74, 23);
            m_layoutControlItemHardwareRoot.TextSize = new Size(0, 0);
            m_layoutControlItemHardwareRoot.TextVisible = false;

            // m_layoutControlItemHardwareName
            m_layoutControlItemHardwareName.Control = m_textEditHardwareName;
            m_layoutControlItemHardwareName.Location = new Point(0, 23);
            m_layoutControlItemHardwareName.MaxSize = new Size(204, 24);
            m_layoutControlItemHardwareName.MinSize = new Size(154, 24);
            m_layoutControlItemHardwareName.Size = new Size(183, 24);
            m_layoutControlItemHardwareName.SizeConstraintsType = SizeConstraintsType.Custom;
            m_layoutControlItemHardwareName.TextSize = new Size(0, 0);
            m_layoutControlItemHardwareName.TextVisible = false;

            // m_layoutControlItemHardwareConflict
            m_layoutControlItemHardwareConflict.Control = m_labelControlHardwareConflict;
            m_layoutControlItemHardwareConflict.Location = new Point(0, 47);
            m_layoutControlItemHardwareConflict.Size = new Size(697, 17);
            m_layoutControlItemHardwareConflict.TextSize = new Size(3, 13);

            // m_layoutControlItemDevice
            m_layoutControlItemDevice.Control = m_checkEditDevice;
            m_layoutControlItemDevice.Location = new Point(74, 0);
            m_layoutControlItemDevice.Size = new Size(87, 23);
            m_layoutControlItemDevice.TextSize = new Size(0, 0);
            m_layoutControlItemDevice.TextVisible = false;

            // m_layoutControlItemProcessingBlock
            m_layoutControlItemProcessingBlock.Control = m_checkEditProcessingBlock;
            m_layoutControlItemProcessingBlock.Location = new Point(161, 0);
            m_layoutControlItemProcessingBlock.Size = new Size(536, 23);
            m_layoutControlItemProcessingBlock.TextSize = new Size(0, 0);
            m_layoutControlItemProcessingBlock.TextVisible = false;

            // m_layoutControlItemHardwarePath
            m_layoutControlItemHardwarePath.Control = m_labelControlHardwarePath;
            m_layoutControlItemHardwarePath.Location = new Point(183, 23);
            m_layoutControlItemHardwarePath.MaxSize = new Size(0, 24);
            m_layoutControlItemHardwarePath.MinSize = new Size(76, 24);
            m_layoutControlItemHardwarePath.Size = new Size(514, 24);
            m_layoutControlItemHardwarePath.SizeConstraintsType = SizeConstraintsType.Custom;
            m_layoutControlItemHardwarePath.TextSize = new Size(0, 0);
            m_layoutControlItemHardwarePath.TextVisible = false;

            // m_layoutControlItemCancel
            m_layoutControlItemCancel.Control = m_simpleButtonCancel;
            m_layoutControlItemCancel.Location = new Point(642, 272);
            m_layoutControlItemCancel.MaxSize = new Size(79, 27);
            m_layoutControlItemCancel.MinSize = new Size(79, 27);
            m_layoutControlItemCancel.Size = new Size(79, 27);
            m_layoutControlItemCancel.SizeConstraintsType = SizeConstraintsType.Custom;
            m_layoutControlItemCancel.TextSize = new Size(0, 0);
            m_layoutControlItemCancel.TextVisible = false;

            // m_layoutControlItemOk
            m_layoutControlItemOk.Control = m_simpleButtonOk;
            m_layoutControlItemOk.Location = new Point(563, 272);
            m_layoutControlItemOk.MaxSize = new Size(79, 27);
            m_layoutControlItemOk.MinSize = new Size(79, 27);
            m_layoutControlItemOk.Size = new Size(79, 27);
            m_layoutControlItemOk.SizeConstraintsType = SizeConstraintsType.Custom;
            m_layoutControlItemOk.TextSize = new Size(0, 0);
            m_layoutControlItemOk.TextVisible = false;

            // m_emptySpaceItemBottom
            m_emptySpaceItemBottom.AllowHotTrack = false;
            m_emptySpaceItemBottom.Location = new Point(0, 272);
            m_emptySpaceItemBottom.MaxSize = new Size(0, 27);
            m_emptySpaceItemBottom.MinSize = new Size(10, 27);
            m_emptySpaceItemBottom.Size = new Size(563, 27);
            m_emptySpaceItemBottom.SizeConstraintsType = SizeConstraintsType.Custom;
            m_emptySpaceItemBottom.TextSize = new Size(0, 0);

            // emptySpaceItem2
            emptySpaceItem2.AllowHotTrack = false;
            emptySpaceItem2.BestFitWeight = 0;
            emptySpaceItem2.Location = new Point(0, 229);
            emptySpaceItem2.Size = new Size(721, 43);
            emptySpaceItem2.TextSize = new Size(0, 0);

            // m_dxErrorProvider
            m_dxErrorProvider.ContainerControl = this;

            // PublishHierarchyStructureDialog
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(741, 319);
            Controls.Add(m_layoutControl);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ((ISupportInitialize)m_layoutControl).EndInit();
            m_layoutControl.ResumeLayout(false);
            ((ISupportInitialize)m_textEditHardwareName.Properties).EndInit();
            ((ISupportInitialize)m_checkEditProcessingBlock.Properties).EndInit();
            ((ISupportInitialize)m_checkEditDevice.Properties).EndInit();
            ((ISupportInitialize)m_checkEditHardwareRoot.Properties).EndInit();
            ((ISupportInitialize)m_textEditMachineryName.Properties).EndInit();
            ((ISupportInitialize)m_checkEditMachine.Properties).EndInit();
            ((ISupportInitialize)m_checkEditMachineTrain.Properties).EndInit();
            ((ISupportInitialize)m_checkEditFacility.Properties).EndInit();
            ((ISupportInitialize)m_checkEditMachineComponent.Properties).EndInit();
            ((ISupportInitialize)m_checkEditMachineryRoot.Properties).EndInit();
            ((ISupportInitialize)m_checkEditPoint.Properties).EndInit();
            ((ISupportInitialize)m_layoutControlGroup).EndInit();
            ((ISupportInitialize)m_layoutControlItemConflictInfo).EndInit();
            ((ISupportInitialize)m_layoutControlGroupMachinery).EndInit();
            ((ISupportInitialize)m_layoutControlItemMachineryRoot).EndInit();
            ((ISupportInitialize)m_layoutControlItemFacility).EndInit();
            ((ISupportInitialize)m_layoutControlItemMachineTrain).EndInit();
            ((ISupportInitialize)m_layoutControlItemMachine).EndInit();
            ((ISupportInitialize)m_layoutControlItemBearing).EndInit();
            ((ISupportInitialize)m_layoutControlItemPoint).EndInit();
            ((ISupportInitialize)m_layoutControlItemMachineryName).EndInit();
            ((ISupportInitialize)m_layoutControlItemMachineryPath).EndInit();
            ((ISupportInitialize)m_layoutControlItemMachineryConflict).EndInit();
            ((ISupportInitialize)m_layoutControlGroupHardware).EndInit();
            ((ISupportInitialize)m_layoutControlItemHardwareRoot).EndInit();
            ((ISupportInitialize)m_layoutControlItemHardwareName).EndInit();
            ((ISupportInitialize)m_layoutControlItemHardwareConflict).EndInit();
            ((ISupportInitialize)m_layoutControlItemDevice).EndInit();
            ((ISupportInitialize)m_layoutControlItemProcessingBlock).EndInit();
            ((ISupportInitialize)m_layoutControlItemHardwarePath).EndInit();
            ((ISupportInitialize)m_layoutControlItemCancel).EndInit();
            ((ISupportInitialize)m_layoutControlItemOk).EndInit();
            ((ISupportInitialize)m_emptySpaceItemBottom).EndInit();
            ((ISupportInitialize)emptySpaceItem2).EndInit();
            ((ISupportInitialize)m_dxErrorProvider).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
