/*
 * Shows consistency-check results in a filterable list and, on double-click, opens the
 * configuration pane that edits the property a result is about. SetResults stores the full result
 * set in m_results, and each new result set or filter toggle rebuilds the visible list through
 * UpdateList, which also rewrites the three toolbar counters. A double-click takes the result
 * stored in the row's Tag and walks configuration parents in GetPaths until a tree node for the
 * current mode is found. PathInfo then builds the dotted property path from that tree node down to
 * the value. The run button only raises RunCommandClicked, leaving the checks to subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.ToolWindows
{
    public class ConsistencyCheckListView : UserControl
    {
        /// <summary>
        /// Holds the complete, unfiltered result set from the last SetResults call; the list shows
        /// only the subset the toolbar toggles allow, so switching a filter off and on again never
        /// loses results.
        /// </summary>
        private readonly List<ValidationResult> m_results;

        /// <summary>
        /// Picks which tree factory GetPaths asks for nodes; with any mode other than Hierarchical
        /// or MultiEditGrid no nodes are found, GetPaths only climbs parents and adds no path, so a
        /// double-click does nothing.
        /// </summary>
        private ConfiguratorMode m_mode;

        IContainer? components;

        NToolbar m_toolBar;

        NCommand m_cmdActivationErrors;

        NCommand m_cmdSavingErrors;

        NCommand m_cmdWarnings;

        ImageList m_images;

        NListView m_list;

        ColumnHeader m_colIcon;

        ColumnHeader m_colMessage;

        ColumnHeader m_colSource;

        NCommand m_cmdRun;

        /// <summary>
        /// Holds the localized counter labels for the three filter buttons; each has a {0} slot
        /// that UpdateList fills with a count.
        /// </summary>
        StringList m_strings;

        /// <summary>
        /// Raised by the run button; this control does not run checks itself, so a subscriber has
        /// to run them and hand the outcome back through SetResults.
        /// </summary>
        public event EventHandler RunCommandClicked;

        readonly private Logger _logger = LoggerProvider.GetLogger(
    typeof(ConsistencyCheckListView).FullName);

        public ConsistencyCheckListView()
        {
            InitializeComponent();
            m_toolBar.AutoSize = false;
            m_results = new List<ValidationResult>();
        }

        /// <summary>
        /// Each of the three filter properties sets its button's checked state and rebuilds the
        /// list at once, so callers need no separate refresh.
        /// </summary>
        public bool ShowWarnings
        {
            get => m_cmdWarnings.Checked;
            set
            {
                m_cmdWarnings.Checked = value;
                UpdateList();
            }
        }

        public bool ShowActivationErrors
        {
            get => m_cmdActivationErrors.Checked;
            set
            {
                m_cmdActivationErrors.Checked = value;
                UpdateList();
            }
        }

        public bool ShowSavingErrors
        {
            get => m_cmdSavingErrors.Checked;
            set
            {
                m_cmdSavingErrors.Checked = value;
                UpdateList();
            }
        }

        /// <summary>
        /// Replaces rather than merges the stored results; the sequence is enumerated once here,
        /// and an empty sequence clears the list and sets every counter to zero.
        /// </summary>
        public void SetResults(IEnumerable<ValidationResult> results)
        {
            m_results.Clear();
            m_results.AddRange(results);
            UpdateList();
        }

        /// <summary>
        /// Only stores the mode for later double-click navigation; the list is not rebuilt.
        /// </summary>
        public void SetConfigurationMode(ConfiguratorMode mode)
        {
            m_mode = mode;
        }

        /// <summary>
        /// Rebuilds the list from scratch out of m_results, adding a row only when its level's
        /// filter button is checked.
        /// </summary>
        void UpdateList()
        {
            int errorOnActivationCount = 0, errorOnSavingCount = 0, warningCount = 0;

            ClearErrorsDisplayFromPanes();
            m_list.Items.Clear();

            foreach (ValidationResult result in m_results)
            {
                switch (result.Level)
                {
                    case ValidationResultLevel.ActivationError:
                        errorOnActivationCount++;
                        if (m_cmdActivationErrors.Checked)
                        {
                            m_list.Items.Add(BuildItem(result));
                        }
                        break;

                    case ValidationResultLevel.Warning:
                        errorOnSavingCount++;
                        if (m_cmdSavingErrors.Checked)
                        {
                            m_list.Items.Add(BuildItem(result));
                        }
                        break;

                    case ValidationResultLevel.Information:
                        warningCount++;
                        if (m_cmdWarnings.Checked)
                        {
                            m_list.Items.Add(BuildItem(result));
                        }
                        break;
                    default:
                        // An unknown level throws; GetImageIndex has the same switch, so a new
                        // level has to be added to both.
                        throw new NotSupportedException();
                }
            }

            // Counters are counted for every result regardless of the filters, so a button can
            // read, e.g., '3 activation errors' while that filter is off and none of the three
            // rows is shown.
            m_cmdActivationErrors.Properties.Text = string.Format(m_strings[nameof(Languages.Checks_ActivationErrors)], errorOnActivationCount);
            m_cmdSavingErrors.Properties.Text = string.Format(m_strings[nameof(Languages.Checks_SavingErrors)], errorOnSavingCount);
            m_cmdWarnings.Properties.Text = string.Format(m_strings[nameof(Languages.Checks_Warnings)], warningCount);
        }

        void ClearErrorsDisplayFromPanes()
        {
            foreach (ListViewItem item in m_list.Items)
            {
                if (item.Tag is ValidationResult)
                {
                    item.Tag = null;
                }
            }
        }

        /// <summary>
        /// Builds one row with three cells matching the icon, message and source columns; the icon
        /// cell is empty text because its picture comes from the image index. The result is kept in
        /// Tag so a double-click can navigate from it.
        /// </summary>
        static ListViewItem BuildItem(ValidationResult validationResult)
        {
            // The source cell names the node by its hierarchy string when the result has a node,
            // and otherwise falls back to the validation source's ToString.
            var item = new ListViewItem(
                [
                    string.Empty,
                    validationResult.Message.FormattedMessage,
                    validationResult.ValidationSource.Node != null ? validationResult.ValidationSource.Node.GetStringHierarchy(ConfigurationView.Hardware, ", ", true, false, false, null, false, out _, null, ConfigurationView.DataStorage, ConfigurationView.Machinery) : validationResult.ValidationSource.ToString(),
                ],
                GetImageIndex(validationResult.Level))
            {
                Tag = validationResult,
            };

            // Results on inactive nodes are grayed in every cell, the first included, so they
            // stand apart from results on active nodes.
            if (!validationResult.IsOnActiveNode)
            {
                item.ForeColor = SystemColors.GrayText;
                foreach (ListViewItem.ListViewSubItem t in item.SubItems)
                {
                    t.ForeColor = SystemColors.GrayText;
                }
            }

            return item;
        }

        /// <summary>
        /// Indexes follow the order of m_images: 0 error, 1 issue, 2 information; index 3 is the
        /// run button's icon.
        /// </summary>
        static int GetImageIndex(ValidationResultLevel resultLevel)
        {
            switch (resultLevel)
            {
                case ValidationResultLevel.ActivationError:
                    return 0;
                case ValidationResultLevel.Warning:
                    return 1;
                case ValidationResultLevel.Information:
                    return 2;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The three toolbar handlers each flip their filter and rebuild; UpdateList reads the flag
        /// back from the button.
        /// </summary>
        void OnActivationErrorsClick(object sender, CommandEventArgs e)
        {
            m_cmdActivationErrors.Checked = !m_cmdActivationErrors.Checked;
            UpdateList();
        }

        void OnSavingErrorsClick(object sender, CommandEventArgs e)
        {
            m_cmdSavingErrors.Checked = !m_cmdSavingErrors.Checked;
            UpdateList();
        }

        void OnWarningsClick(object sender, CommandEventArgs e)
        {
            m_cmdWarnings.Checked = !m_cmdWarnings.Checked;
            UpdateList();
        }

        /// <summary>
        /// Splits the width left after the icon column two thirds to message and one third to
        /// source; e.g. a 400-pixel client with the 20-pixel icon column gives 380, then 253 and
        /// 127. Nothing is resized while the client is 25 pixels high or less.
        /// </summary>
        void OnListResized(object sender, EventArgs e)
        {
            if (m_list.ClientSize.Height > 25)
            {
                var messageFreeWidth = m_list.ClientSize.Width - m_colIcon.Width;
                m_colMessage.Width = messageFreeWidth * 2 / 3;
                m_colSource.Width = messageFreeWidth - m_colMessage.Width;
            }
        }

        void OnRunClicked(object sender, CommandEventArgs e)
        {
            RunCommandClicked?.Invoke(this, EventArgs.Empty);
        }


        /// <summary>
        /// Navigates to the property named by the selected result; MultiSelect is off, so only the
        /// first selected item matters.
        /// </summary>
        void OnListDoubleClick(object sender, EventArgs e)
        {
            if (m_list.SelectedItems.Count > 0)
            {
                if (m_list.SelectedItems[0].Tag is ValidationResult validationResult)
                {
                    // The old cursor is restored in finally, so it comes back on the early returns
                    // and after errors too.
                    var oldCursor = Cursor;
                    Cursor = Cursors.WaitCursor;
                    try
                    {
                        List<PathInfo> items = [];
                        var obj = validationResult.ValueSource.Node;
                        // Collects every route from the value's node up to a tree node; an empty
                        // list means no tree node was reached and nothing happens.
                        GetPaths(obj, null, items);
                        if (!items.Any())
                        {
                            return;
                        }

                        var propertyName = validationResult.ValueSource.FullPropertyName;
                        //First search for a path whose tree node has a pane showing the property.
                        foreach (var item in items)
                        {
                            if (item.Node != null)
                            {
                                var itemPropertyPath = item.PropertyPath;
                                // E.g. a path with PropertyPath 'Drive.Motor' and property 'Speed'
                                // gives 'Drive.Motor.Speed'; an empty path gives just 'Speed'.
                                itemPropertyPath = string.IsNullOrEmpty(itemPropertyPath) ? propertyName : $"{itemPropertyPath}.{propertyName}";

                                // The first path whose node has a pane for this property wins;
                                // errors on the newly active client are cleared before this one is
                                // shown, so only this result's error is displayed.
                                var pane = DocumentManager.GetPane(item.Node, itemPropertyPath);
                                if (pane != null)
                                {
                                    item.Node.ActivateNode();
                                    DocumentManager.ActiveNodeClient.ClearErrors();
                                    pane.ShowError(itemPropertyPath, validationResult.Message.ToString());
                                    return;
                                }
                            }
                        }

                        //Not found, debug to suggest reason
                        var debugOutputSuggestedParentPath = @"";
                        // No pane matched: every path is written into the log text to help trace
                        // why.
                        foreach (var item in items)
                        {
                            debugOutputSuggestedParentPath += "  Path:";
                            if (item.Node != null)
                            {
                                debugOutputSuggestedParentPath += $"'{item.Node.Name}' ({item.Node.View.Name}, {item.Node.DocumentTypeKey})";
                            }
                            else
                            {
                                debugOutputSuggestedParentPath += "???";
                            }
                        }

                        var firstItem = items.First();
                        var debugOutputSuggestedParent = "???";
                        if (firstItem.Node != null)
                        {
                            debugOutputSuggestedParent = $"'{firstItem.Node.Name}' ({firstItem.Node.View}, {firstItem.Node.DocumentTypeKey})";
                        }

                        var debugOutputPropertyPath = firstItem.PropertyPath;
                        var debugOutputPropertyName = string.IsNullOrEmpty(debugOutputPropertyPath) ? propertyName : $"{debugOutputPropertyPath}.{propertyName}";
                        // Falls back to opening the first path's node without marking any
                        // property; when that path has no node, only an error is logged.
                        if (firstItem.Node != null)
                        {
                            _logger.Debug($@"Could not find objects: Property '{debugOutputPropertyName}' of '{debugOutputSuggestedParent}'. Will select '{debugOutputSuggestedParent}'" + debugOutputSuggestedParentPath);
                            firstItem.Node.ActivateNode();
                            DocumentManager.ActiveNodeClient.ClearErrors();
                        }
                        else
                        {
                            _logger.Error($@"Could not find TreeNode: Property '{debugOutputPropertyName}'. {debugOutputSuggestedParent}" + debugOutputSuggestedParentPath);
                        }
                    }
                    catch (Exception ex) when (ex is NullReferenceException || ex is InvalidOperationException)
                    {
                        // neglect
                    }
                    catch (Exception ex)
                    {
                        // Null-reference and invalid-operation failures are dropped silently
                        // above; any other failure is logged and reported to the user.
                        _logger.Error(ex);
                        LantariaMessageBox.ShowUnhandledError(Properties.Resources.Msg_ErrorLocateElement, ex);
                    }
                    finally
                    {
                        Cursor = oldCursor;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one PathInfo per tree node found for obj; when obj has none, it recurses into each
        /// parent with a PathInfo for obj as the child link, so one value can yield several paths,
        /// one for each parent route that reaches a tree node.
        /// </summary>
        void GetPaths(IConfigurationNode obj, PathInfo child, ICollection<PathInfo> paths)
        {
            IEnumerable<IConfiguratorTreeNode>? nodes = null;

            if (m_mode == ConfiguratorMode.Hierarchical)
            {
                nodes = ConfiguratorTreeFactory.GetHierarchicalNodes(obj);
            }

            if (m_mode == ConfiguratorMode.MultiEditGrid)
            {
                nodes = ConfigurationTreeFactory.GetMultiEditTreeNodes(obj);
            }

            if (nodes != null && nodes.Any())
            {
                foreach (var node in nodes)
                {
                    paths.Add(new PathInfo(child, obj, node));
                }
            }
            else
            {
                var configurationNodeParents = obj.GetParents();
                var pathInfo = new PathInfo(child, obj, null);
                foreach (var parent in configurationNodeParents)
                {
                    GetPaths(parent, pathInfo, paths);
                }
            }
        }

        /// <summary>
        /// One step of a route from a tree node down to the validated value: m_object is the
        /// configuration node at this level and m_child the step one level down. Only the top step,
        /// made where a tree node was found, carries a Node.
        /// </summary>
        private class PathInfo
        {
            private const int MAX_RECURSION_LEVELS = 4;

            readonly PathInfo m_child;

            readonly IConfigurationNode m_object;

            readonly IConfiguratorTreeNode? m_node;

            public IConfiguratorTreeNode? Node => m_node;

            public string PropertyPath => BuildPropertyPath("");

            public PathInfo(PathInfo child, IConfigurationNode obj, IConfiguratorTreeNode? node)
            {
                m_child = child;
                m_object = obj;
                m_node = node;
            }

            /// <summary>
            /// Walks downward, appending the property that links each level to the next. E.g. tree
            /// node at G, then P, then value A: G holds P under 'X', P holds A under 'Y', giving
            /// 'X.Y'; the last step has no child and returns the path, so a tree node found on the
            /// value itself gives an empty path.
            /// </summary>
            string BuildPropertyPath(string basePath)
            {
                if (m_child == null)
                {
                    return basePath;
                }

                var propertyName = GetPropertyName(m_object, m_child.m_object);

                var newBasePath = String.IsNullOrEmpty(basePath) ? propertyName : $"{basePath}.{propertyName}";
                return m_child.BuildPropertyPath(newBasePath);
            }

            /// <summary>
            /// Tries the parent's own public properties first and then a nested search; when no
            /// link is found, '???' is put into the path instead of failing.
            /// </summary>
            private static string GetPropertyName(IConfigurationNode parent, IConfigurationNode child)
            {
                foreach (PropertyInfo property in parent.GetType().GetProperties())
                {
                    try
                    {
                        var propertyValue = property.GetValue(parent, null);
                        if (Equals(propertyValue, child))
                        {
                            return property.Name;
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }

                var propertyName = GetPropertyNameRecursive(parent, child, "", new List<object>(), 0);
                if (!string.IsNullOrEmpty(propertyName))
                {
                    return propertyName;
                }

                return "???";
            }

            /// <summary>
            /// Depth-first search through nested property values, returning a dotted path such as
            /// 'Settings.Inner' for the first match. checkedObjects stops an object from being
            /// searched twice, and levels 0 to 4 pass the limit check, so at most five nested
            /// levels are searched.
            /// </summary>
            private static string? GetPropertyNameRecursive(object parent, IConfigurationNode child, string prefix, ICollection<object> checkedObjects, int recursionLevel)
            {
                if (parent == null || checkedObjects.Contains(parent) || recursionLevel > MAX_RECURSION_LEVELS)
                {
                    return null;
                }

                checkedObjects.Add(parent);

                foreach (PropertyInfo property in parent.GetType().GetProperties())
                {
                    try
                    {
                        // Properties whose type implements IConfigurationNode are neither compared
                        // nor searched here; direct properties were already compared in
                        // GetPropertyName's first pass.
                        if (property.PropertyType.GetInterface("IConfigurationNode") == null)
                        {
                            // Indexed properties are skipped, since reading them through GetValue
                            // without index arguments would fail.
                            if (property.GetIndexParameters().Length == 0)
                            {
                                var propertyValue = property.GetValue(parent, null);
                                var localPrefix = string.IsNullOrEmpty(prefix) ? property.Name : $"{prefix}.{property.Name}";
                                if (Equals(propertyValue, child))
                                {
                                    return localPrefix;
                                }

                                if (!property.PropertyType.IsPrimitive) //strings will go into recursion, but with regards to their indexers, we don't want to do that anyway.
                                {
                                    var localName = GetPropertyNameRecursive(propertyValue, child, localPrefix, checkedObjects, recursionLevel + 1);
                                    if (!string.IsNullOrEmpty(localName))
                                    {
                                        return localName;
                                    }
                                }
                            }
                        }
                    }
                    catch (InvalidCastException ex)
                    {
                        _logger.Error(ex);
                    }
                    catch (InvalidOperationException)
                    {
                        //neglect
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex);
                    }
                }

                return null;
            }

            readonly private static Logger _logger = LoggerProvider.GetLogger(
                typeof(PathInfo).FullName);
        }


        #region IDisposable Members

        /// <summary>
        /// Disposing the container also disposes the image list, which the designer code created
        /// inside it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary> Required method for Designer support - do not modify
        /// the contents of this method with the code editor. </summary>
        void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConsistencyCheckListView));
            StringList.LocalizedString localizedString1 = new StringList.LocalizedString();
            StringList.LocalizedString localizedString2 = new StringList.LocalizedString();
            StringList.LocalizedString localizedString3 = new StringList.LocalizedString();
            m_toolBar = new NToolbar();
            m_cmdRun = new NCommand();
            m_cmdActivationErrors = new NCommand();
            m_cmdSavingErrors = new NCommand();
            m_cmdWarnings = new NCommand();
            m_images = new ImageList(components);
            m_list = new NListView();
            m_colIcon = new ColumnHeader();
            m_colMessage = new ColumnHeader();
            m_colSource = new ColumnHeader();
            m_strings = new ch.AlraBex.Lantaria.Controls.StringList();
            SuspendLayout();
            // 
            // m_toolBar
            // 
            m_toolBar.BackgroundType = Nevron.UI.WinForm.Controls.BackgroundType.Style;
            m_toolBar.Commands.AddRange(new NCommand[] {
            m_cmdRun,
            m_cmdActivationErrors,
            m_cmdSavingErrors,
            m_cmdWarnings});
            m_toolBar.DefaultCommandStyle = Nevron.UI.WinForm.Controls.CommandStyle.Text;
            m_toolBar.Dock = DockStyle.Top;
            m_toolBar.HasGripper = false;
            m_toolBar.ImageList = m_images;
            m_toolBar.Location = new System.Drawing.Point(0, 0);
            m_toolBar.Name = "m_toolBar";
            m_toolBar.Size = new System.Drawing.Size(395, 26);
            m_toolBar.Text = "m_toolBar";
            // 
            // m_cmdRun
            // 
            m_cmdRun.Properties.ImageIndex = 3;
            m_cmdRun.Properties.TooltipText = "Run configuration checks";
            m_cmdRun.Click += OnRunClicked;
            // 
            // m_cmdActivationErrors
            // 
            m_cmdActivationErrors.Checked = true;
            m_cmdActivationErrors.Properties.BeginGroup = true;
            m_cmdActivationErrors.Properties.ImageIndex = 0;
            m_cmdActivationErrors.Properties.Text = "0 |Checks_ActivationErrors|";
            m_cmdActivationErrors.Click += OnActivationErrorsClick;
            // 
            // m_cmdSavingErrors
            // 
            m_cmdSavingErrors.Checked = true;
            m_cmdSavingErrors.Properties.BeginGroup = true;
            m_cmdSavingErrors.Properties.ImageIndex = 1;
            m_cmdSavingErrors.Properties.Text = "0 |Checks_SavingErrors|";
            m_cmdSavingErrors.Click += OnSavingErrorsClick;
            // 
            // m_cmdWarnings
            // 
            m_cmdWarnings.Checked = true;
            m_cmdWarnings.Properties.BeginGroup = true;
            m_cmdWarnings.Properties.ImageIndex = 2;
            m_cmdWarnings.Properties.Text = "0 |Checks_Warnings|";
            m_cmdWarnings.Click += OnWarningsClick;
            // 
            // m_images
            // 
            m_images.ImageStream = (ImageListStreamer)resources.GetObject("m_images.ImageStream");
            m_images.TransparentColor = System.Drawing.Color.Transparent;
            m_images.Images.SetKeyName(0, "Error.ico");
            m_images.Images.SetKeyName(1, "Issue.ico");
            m_images.Images.SetKeyName(2, "Information.ico");
            m_images.Images.SetKeyName(3, "PlayRunning.ico");
            // 
            // m_list
            // 
            m_list.AlternateRowColorBackColor = System.Drawing.Color.Empty;
            m_list.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            m_list.Columns.AddRange(new ColumnHeader[] {
            m_colIcon,
            m_colMessage,
            m_colSource});
            m_list.Dock = DockStyle.Fill;
            m_list.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            m_list.FullRowSelect = true;
            m_list.GridLines = true;
            m_list.Location = new System.Drawing.Point(0, 26);
            m_list.MultiSelect = false;
            m_list.Name = "m_list";
            m_list.Size = new System.Drawing.Size(763, 302);
            m_list.SmallImageList = m_images;
            m_list.TabIndex = 1;
            m_list.UseCompatibleStateImageBehavior = false;
            m_list.View = View.Details;
            m_list.DoubleClick += OnListDoubleClick;
            m_list.Resize += OnListResized;
            // 
            // m_colIcon
            // 
            m_colIcon.Text = "";
            m_colIcon.Width = 20;
            // 
            // m_colMessage
            // 
            m_colMessage.Text = "Message";
            m_colMessage.Width = 200;
            // 
            // m_colSource
            // 
            m_colSource.Text = "Source";
            m_colSource.Width = 100;
            // 
            // m_strings
            // 
            localizedString1.Key = "Checks_ActivationErrors";
            localizedString1.Value = "{0} activation errors";
            localizedString2.Key = "Checks_SavingErrors";
            localizedString2.Value = "{0} saving errors";
            localizedString3.Key = "Checks_Warnings";
            localizedString3.Value = "{0} warnings";
            m_strings.Strings = new StringList.LocalizedString[] {
        localizedString1,
        localizedString2,
        localizedString3};
            // 
            // ConsistencyCheckListView
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_list);
            Controls.Add(m_toolBar);
            Name = "ConsistencyCheckListView";
            Size = new System.Drawing.Size(763, 328);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
