/*
 * Shows configuration results as a tree with three columns: module name, a state image and a
 * rollback flag, under a title, an icon and two dialog buttons. Callers adjust texts and column
 * visibility through write-only properties, and derived code fills the tree through
 * AppendTreeListNode. Each node keeps its ConfigurationResult in Tag. The tooltip handler reads
 * that Tag back to show a message when the pointer is over the state column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Xnp;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Forms;
using static ch.AlraBex.Lantaria.Utils;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common
{
    using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
    public partial class ConfigurationResultsForm : LantariaDialogBox
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(ConfigurationResultsForm));
        /// <summary>
        /// Maps each ConfigurationNode to its image index in m_treeImages, so a node's icon is
        /// added to the collection only once. The key is the node itself, not its type, so two
        /// different nodes with the same type icon each add their own image.
        /// </summary>
        private readonly Dictionary<object, int> m_treeImagesIndexes = new Dictionary<object, int>();

        public string Message
        {
            set
            {
                m_lblTitle.Text = value;
            }
        }

        public string ButtonOkText
        {
            set
            {
                m_btnOk.Text = value;
            }
        }

        public bool ButtonOkVisible
        {
            set
            {
                m_btnOk.Visible = value;
            }
        }

        public string ButtonCancelText
        {
            set
            {
                m_btnCancel.Text = value;
            }
        }

        public bool RollbackCapabilityVisible
        {
            set
            {
                // Index 2 is the rollback column, based on the order the columns are added in
                // InitializeComponent.
                m_tlModules.Columns[2].Visible = value;
            }
        }

        public bool StatusVisibility
        {
            set
            {
                // Index 1 is the state image column.
                m_tlModules.Columns[1].Visible = value;
            }
        }

        public Icon LabelIcon
        {
            set
            {
                // The icon must not be null, because ToBitmap is called on it directly.
                m_lblIcon.Image = value.ToBitmap();
            }
        }

        public ConfigurationResultsForm()
        {
            InitializeComponent();

            // Shows a warning icon until a caller sets LabelIcon.
            m_lblIcon.Image = SystemIcons.Warning.ToBitmap();

            // Sizes the rollback column to fit its header text "Rollback" plus 7 pixels, replacing
            // the designer width of 50. The Graphics object is disposed when the block ends.
            using (var gr = m_tlModules.CreateGraphics())
            {
                var size = TextUtils.GetStringSize(gr, m_colRollbackState.FieldName, m_colRollbackState.AppearanceHeader.Font);
                m_colRollbackState.Width = size.Width + 7;
            }
        }

        /// <summary>
        /// Stores the result in Tag, which the tooltip handler needs, and fills the column values
        /// in order: 0 gets the name, 1 gets the state image and 2 gets the rollback flag. A null
        /// parentNode adds the node at the root.
        /// </summary>
        protected TreeListNode AppendTreeListNode(ConfigurationResult result, TreeListNode parentNode, bool requiresRollback)
        {
            TreeListNode node = m_tlModules.AppendNode(result.ConfigurationNode, parentNode);
            node.Tag = result;
            node.SetValue(0, result.ConfigurationNode.Name);
            SetConfigurationStateForNode(node, result);
            SetRollbackStateForNode(node, requiresRollback);

            // The icon comes from the node's type, but it is cached per node instance. Appending
            // the same node again reuses the index it got the first time.
            Image image = result.ConfigurationNode.Type.Icon;
            if (!m_treeImagesIndexes.TryGetValue(result.ConfigurationNode, out int index))
            {
                index = m_treeImages.Images.Add(image);
                m_treeImagesIndexes.Add(result.ConfigurationNode, index);
            }

            node.ImageIndex = index;
            node.SelectImageIndex = index;

            return node;
        }

        private static void SetConfigurationStateForNode(TreeListNode node, ConfigurationResult result)
        {
            Image image;

            // Failure states all map to the error image. An unreachable device gets its own
            // network image. Any state not listed here, falling to default, gets the warning
            // image.
            switch (result.ConfigurationState)
            {
                case ConfigurationState.ConfigurationFailed:
                case ConfigurationState.ActivationFailed:
                case ConfigurationState.RollbackFailed:
                case ConfigurationState.DeviceNotCompatible:
                    image = Resources.img_error;
                    break;

                case ConfigurationState.Unreachable:
                    image = Resources.img_network_error;
                    break;

                case ConfigurationState.Activated:
                    image = Resources.img_ok;
                    break;

                case ConfigurationState.Configured:
                    // A Configured result that carries extra info is shown with a warning image
                    // instead of ok. For example, a non-null AdditionalInfo gives img_warn, and a
                    // null one gives img_ok.
                    image = result.AdditionalInfo == null ? Resources.img_ok : Resources.img_warn;
                    break;

                case ConfigurationState.AlreadyConfigured:
                    image = Resources.img_already_configured;
                    break;

                default:
                    image = Resources.img_warn;
                    break;
            }

            node.SetValue(1, image);
        }

        private static void SetRollbackStateForNode(TreeListNode node, bool nodeWillRollBack)
        {
            node.SetValue(2, nodeWillRollBack);
        }

        /// <summary>
        /// Checks its sources in order: AdditionalInfo wins, then an XnpException's localized error
        /// code, then any other exception, which is logged and given a generic text. Only after
        /// those does it fall back to a text chosen by state. It returns an empty string for a null
        /// result or for a state with no text, such as ActivationFailed with no exception.
        /// </summary>
        private static string GetLocalizedErrorMessage(ConfigurationResult result)
        {
            string msg = String.Empty;

            if (result != null)
            {
                if (result.AdditionalInfo != null)
                {
                    msg = result.AdditionalInfo;
                }
                else if (result.Exception is XnpException exception)
                {
                    msg = String.Format(Resources.RollbackConfirmationForm_Msg_XnpError_Prefix, exception.ErrorCode.ToLocalizedString());
                }
                else if (result.Exception != null)
                {
                    _logger.Error(result.Exception);
                    msg = Resources.RollbackConfirmationForm_Msg_UnknownError;
                }
                else
                {
                    switch (result.ConfigurationState)
                    {
                        case ConfigurationState.Configured:
                            msg = Resources.RollbackConfirmationForm_Msg_Configured;
                            break;
                        case ConfigurationState.AlreadyConfigured:
                            msg = Resources.RollbackConfirmationForm_Msg_DeviceAlreadyConfigured;
                            break;
                        case ConfigurationState.Unreachable:
                            msg = Resources.RollbackConfirmationForm_Msg_DeviceUnreachable;
                            break;
                        case ConfigurationState.Activated:
                            msg = Resources.RollbackConfirmationForm_Msg_Activated;
                            break;
                    }
                }
            }

            return msg;
        }

        private void OnToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            TreeListHitInfo hitInfo = m_tlModules.CalcHitInfo(e.ControlMousePosition);

            // A tooltip appears only over the state column of a node whose Tag holds a result. If
            // e.Info is left unset, no tooltip is shown.
            if (hitInfo.Column == m_colState
                && hitInfo.Node != null
                && hitInfo.Node.Tag is ConfigurationResult)
            {
                var result = (ConfigurationResult)hitInfo.Node.Tag;
                e.Info = new ToolTipControlInfo(hitInfo.Node.Tag, GetLocalizedErrorMessage(result));
            }
        }
    }
}
